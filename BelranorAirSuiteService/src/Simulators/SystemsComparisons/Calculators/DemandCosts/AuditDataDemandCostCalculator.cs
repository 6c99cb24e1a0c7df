/*
 * Tracks peak demand from audit-data shifts by handing them to a maximum-demand calculator.
 * Initialize only clears a flag. The first UpdateMaximumDemand after it sets up the inner
 * calculator with that shift's duration, truncated to whole seconds. Every shift then feeds its kW
 * and index. The demand cost is the peak times the rate times 12.
 */
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Service.Audits;
using System;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.DemandCosts
{
    public class AuditDataDemandCostCalculator : IAuditDataDemandCostCalculator
    {
        private readonly IMaximumDemandCalculator _maximumDemandCalculator;
        private bool _isInitialized;

        public AuditDataDemandCostCalculator(IMaximumDemandCalculator maximumDemandCalculator)
        {
            _maximumDemandCalculator = maximumDemandCalculator;
        }

        public void Initialize()
        {
            _isInitialized = false;
        }

        public void UpdateMaximumDemand(OutputSystemShift shift)
        {
            if (!_isInitialized)
            {
                // The shift duration from the first shift after Initialize is used for the rest of
                // the run.
                _maximumDemandCalculator.Initialize((int)shift.ShiftDurationSeconds, DateTime.MinValue);
                _isInitialized = true;
            }

            _maximumDemandCalculator.UpdateMaximumDemand(shift.PowerKw, shift.ShiftIndex);
        }

        public SystemComparisonDemand CalculateDemandCost(decimal demandRate)
        {
            var maximumDemand = _maximumDemandCalculator.GetResult();
            // The 12 charges the demand rate for each month of the year. Example: 80 kW peak at a
            // rate of 10 gives 9600.
            return new SystemComparisonDemand(maximumDemand * demandRate * 12, maximumDemand);
        }
    }
}
