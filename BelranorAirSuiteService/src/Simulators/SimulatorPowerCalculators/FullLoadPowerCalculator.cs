/*
 * Turns a rated package power into full-load shaft power in horsepower. The auxiliary power is
 * read in the current units through the power unit service and converted to kilowatts. It is
 * divided by the fan motor efficiency and taken off the package power, which is used as a kilowatt
 * value. The remainder is scaled by the main motor efficiency and converted to horsepower. Zero is
 * returned when any checked input is unset or the fan efficiency is zero.
 */
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    public class FullLoadPowerCalculator : IFullLoadPowerCalculator
    {
        private readonly IPowerUnitService _powerUnitService;

        public FullLoadPowerCalculator(IPowerUnitService powerUnitService)
        {
            _powerUnitService = powerUnitService;
        }

        public decimal CalculateFullLoadBhp(decimal auxPower, decimal fanMotorEfficiencyPercent,
            decimal mainMotorEfficiencyPercent, decimal ratedPackage)
        {
            var auxPowerInKw = _powerUnitService.GetPowerByCurrentUnits(auxPower);
            // Efficiencies arrive as percentages and are turned into fractions here, so 90 becomes
            // 0.9.
            var fanMotorEfficiency = fanMotorEfficiencyPercent / 100m;
            var mainMotorEfficiency = mainMotorEfficiencyPercent / 100m;
            // Zero is the result whenever the guard below fails.
            decimal shaftPowerInHorsePower = default(decimal);

            // The zero check on the fan efficiency keeps the division below from throwing. The
            // main motor efficiency is only checked for unset, so a zero there gives zero power.
            if (ratedPackage != DefaultDecimal.UnsetValue &&
                auxPower != DefaultDecimal.UnsetValue &&
                fanMotorEfficiencyPercent != DefaultDecimal.UnsetValue &&
                (fanMotorEfficiencyPercent != decimal.Zero &&
                 mainMotorEfficiencyPercent != DefaultDecimal.UnsetValue))
            {

                // Example: package 100, aux 5 kW, fan 90%, main 95% gives (100 - 5/0.9) * 0.95 =
                // 94.444 * 0.95 ≈ 89.72 kW before the horsepower conversion.
                var shaftPower = new PowerKiloWatts
                {
                    Value = (ratedPackage - (auxPowerInKw.GetValueAsKiloWatts() / fanMotorEfficiency)) * mainMotorEfficiency
                };

                shaftPowerInHorsePower = shaftPower.GetValueAsHorsePower();
            }

            return shaftPowerInHorsePower;
        }
    }
}
