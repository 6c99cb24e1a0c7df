/*
 * Annual savings is the base annual cost minus the candidate's annual cost. Payback is the extra
 * one-time cost divided by those savings, and is computed only when the savings are positive and
 * the extra cost is not negative. Example: savings 10000 with extra cost 30000 gives 3.
 */
using Belranor.AirSuite.Core;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.Payback
{
    public class SystemComparisonPaybackCalculator : ISystemComparisonPaybackCalculator
    {
        public SystemComparisonPayback CalculatePayback(decimal baseAnnualCost, decimal baseOneTimeCost, decimal annualCost, decimal oneTimeCosts)
        {
            var annualSavings = baseAnnualCost - annualCost;
            var simplePayback = annualSavings > 0 && oneTimeCosts >= baseOneTimeCost
                ? (oneTimeCosts - baseOneTimeCost) / annualSavings
                : DefaultDecimal.UnsetValue;

            return new SystemComparisonPayback(annualSavings, simplePayback);
        }
    }
}
