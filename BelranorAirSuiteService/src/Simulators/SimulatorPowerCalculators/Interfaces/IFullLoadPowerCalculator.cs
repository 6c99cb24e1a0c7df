/*
 * Computes full-load Bhp from auxiliary power, fan and main motor efficiency percentages, and
 * rated package power.
 */
using Belranor.AirSuite.Core.Units.Power;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces
{
    public interface IFullLoadPowerCalculator
    {
        decimal CalculateFullLoadBhp(decimal auxPower, decimal fanMotorEfficiencyPercent, decimal mainMotorEfficiencyPercent, decimal ratedPackage);
    }
}
