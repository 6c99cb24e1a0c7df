/*
 * Returns the same pressure instance unchanged. This is the correction used when system capacity
 * is not exceeded.
 */
using Belranor.AirSuite.Core.Units.Pressure;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressureCorrections
{
    public class NoPressureCorrection : INoPressureCorrection
    {
        public IPressure Calculate(IPressure dischargePressure)
        {
            return dischargePressure;
        }
    }
}
