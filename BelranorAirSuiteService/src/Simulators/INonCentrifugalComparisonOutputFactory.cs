/*
 * Defines the compressor shape that the power-set calculation reads and the factory that runs it.
 */
#region Usings

using System.Collections.Generic;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Simulators.Compressors;

#endregion

namespace Belranor.AirSuite.Service.Simulators
{
    /// <summary>
    /// Merges the percent-power and flow-correction inputs with a compressor id, then adds ratings,
    /// efficiencies, power at 25, 50 and 75 percent capacity, measurements and fan or auxiliary
    /// power; system compressor inputs also implement it.
    /// </summary>
    public interface ICompressorPowerSetCalculatorInput : Audits.Compressors.IPercentPowerCalculatorInput, Audits.Compressors.IFlowCorrectionCalculatorInput, SystemsComparisons.Compressors.Interfaces.ICompressorId
    {
        string Name { get; }
        string Color { get; }
        int ColorIndex { get; }
        decimal RatedFullLoadCapacity { get; }
        decimal RatedFullLoadAirendPower { get; }
        decimal StorageVolume { get; }
        decimal RatedPackageUnloadPercent { get; }
        decimal MainMotorEfficiency { get; }
        decimal CycleTime { get; }
        decimal RatedUnloadPower { get; }
        decimal RatedPackagePower { get; }
        decimal LoadDelta { get; }
        decimal AmbientPressure { get; }
        decimal PowerAt50Capacity { get; }
        decimal PowerAt25Capacity { get; }
        decimal PowerAt75Capacity { get; }
        IList<CompressorMeasurement> Measurements { get; }
        /// <summary>
        /// Fan and auxiliary power is a unit object, while its motor efficiency is a plain decimal.
        /// </summary>
        IPower FanAuxPower { get; }
        decimal FanMotorEfficiency { get; }
        /// <summary>
        /// Tells whether the power readings already include fan and auxiliary power.
        /// </summary>
        bool PowerReadingIncludesFanAuxPower { get; }
    }

    public interface INonCentrifugalComparisonOutputFactory
    {
        /// <summary>
        /// Takes compressors, the simulator system info and a list of maximum actual flows that is
        /// passed beside the compressor sequence rather than inside each compressor, and yields
        /// core output summaries.
        /// </summary>
        IEnumerable<Core.Interfaces.ICompressorOutputSummary> CalculateCompressorPowerSet(IEnumerable<ICompressorPowerSetCalculatorInput> compressorList, SimulatorSystemInfo systemInfo, IList<decimal> compressorMaximumAcfms);
    }
}
