/*
 * Contract for one compressor in a system comparison. It exposes the rated, pressure and identity
 * properties, the trim and on flags, and a validity flag. GetCompressor converts it into a
 * SystemCompressor.
 */
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Compressors
{
    public interface ISystemCompressorItemViewModel
    {
        string ControlType { get; set; }
        bool IsValid { get; set; }
        decimal LoadPressure { get; set; }
        string Manufacturer { get; set; }
        string ModelNumber { get; set; }
        string Name { get; set; }
        decimal NominalHp { get; set; }
        decimal RatedFullLoadCapacity { get; set; }
        decimal RatedFullLoadPressure { get; set; }
        decimal RatedPackagePower { get; set; }
        int Stages { get; set; }
        string Type { get; set; }
        decimal UnloadPressure { get; set; }
        bool IsTrim { get; set; }
        bool IsOn { get; set; }
        SystemCompressor GetCompressor();
        /// <summary>
        /// Produces another compressor item carrying the given name.
        /// </summary>
        ISystemCompressorItemViewModel Copy(string name);
    }
}
