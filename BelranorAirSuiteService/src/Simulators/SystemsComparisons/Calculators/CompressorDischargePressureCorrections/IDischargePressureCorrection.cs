/*
 * Maps a discharge pressure to a corrected discharge pressure, with both given as unit objects.
 */
using Belranor.AirSuite.Core.Units.Pressure;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressureCorrections
{
    public interface IDischargePressureCorrection
    {
        IPressure Calculate(IPressure dischargePressure);
    }
}
