/*
 * Compares base annual and one-time costs with a second pair of annual and one-time costs to
 * produce a payback result.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.Payback
{
    public interface ISystemComparisonPaybackCalculator
    {
        SystemComparisonPayback CalculatePayback(decimal baseAnnualCost, decimal baseOneTimeCost, decimal annualCost, decimal oneTimeCosts);
    }
}
