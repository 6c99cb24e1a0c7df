/*
 * Computes a discharge pressure for a shift index while receiving the compressor only as
 * ILoadUnload, that is, its load and unload pressures.
 */
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressures
{
    public interface IDischargePressureCalculator
    {
        IPressure CalculateDischargePressure(ILoadUnload systemCompressor, int shiftIndex);
    }
}
