/*
 * Immutable result that pairs annual savings with simple payback, which may be
 * DefaultDecimal.UnsetValue.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.Payback
{
    public class SystemComparisonPayback
    {
        public SystemComparisonPayback(decimal annualSavings, decimal simplePayback)
        {
            AnnualSavings = annualSavings;
            SimplePayback = simplePayback;
        }
        public decimal AnnualSavings { get; }
        public decimal SimplePayback { get; }
    }
}
