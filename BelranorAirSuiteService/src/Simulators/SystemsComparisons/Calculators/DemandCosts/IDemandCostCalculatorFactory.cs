/*
 * Picks a demand cost calculator depending on whether audit data is used.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.DemandCosts
{
    public interface IDemandCostCalculatorFactory
    {
        IDemandCostCalculator GetDemandCostCalculator(bool isUsingAuditData);
    }
}
