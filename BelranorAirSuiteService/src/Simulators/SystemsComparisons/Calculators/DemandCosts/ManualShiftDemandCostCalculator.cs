using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using System;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.DemandCosts
{
    /// <summary>
    ///  This is used to calculate the Demand Cost of a system when we manually enter shift data. The demand cost
    ///  is based on the maximum power used, applied to the demand rate for each month of the year.
    /// </summary>
    public class ManualShiftDemandCostCalculator : IManualShiftDemandCostCalculator
    {
        private decimal _maximumPower;

        public void Initialize()
        {
            _maximumPower = decimal.Zero;
        }

        /// <summary>
        /// Shifts shorter than 900 seconds never raise the peak.
        /// </summary>
        public void UpdateMaximumDemand(OutputSystemShift shift)
        {
            // We are going to ignore out of bounds values (under 15 minutes of data).
            if (shift.ShiftDurationSeconds < 15 * 60)
            {
                return;
            }

            // Peak starts at zero, so negative power never registers.
            _maximumPower = Math.Max(_maximumPower, shift.PowerKw);
        }

        public SystemComparisonDemand CalculateDemandCost(decimal demandRate)
        {
            return new SystemComparisonDemand(_maximumPower * demandRate * 12, _maximumPower);
        }
    }
}
