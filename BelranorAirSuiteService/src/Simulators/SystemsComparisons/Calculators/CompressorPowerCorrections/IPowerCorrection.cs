/*
 * Adjusts a power for site elevation using discharge and rated pressures, stage count, a
 * compressor type string and a minimum running power.
 */
#region Usings

using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorPowerCorrections
{
    public interface IPowerCorrection
    {
        IPower CorrectPowerForAltitude(IDistance elevation, IPower power, IPressure dischargePressure, IPressure ratedPressure, int stages, string compressorType, IPower minimumRunningPower);
    }
}
