/*
 * Exposes load and unload pressures, which are the only compressor data that discharge pressure
 * calculators receive.
 */
using Belranor.AirSuite.Core.Units.Pressure;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces
{
    public interface ILoadUnload
    {
        IPressure LoadPressure { get; }
        IPressure UnloadPressure { get; }
    }
}
