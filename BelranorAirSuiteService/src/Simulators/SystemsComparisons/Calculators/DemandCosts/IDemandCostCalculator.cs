/*
 * Declares Initialize, UpdateMaximumDemand fed one output shift, and CalculateDemandCost producing
 * a SystemComparisonDemand from a demand rate.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.DemandCosts
{
    public interface IDemandCostCalculator
    {
        void Initialize();
        void UpdateMaximumDemand(Core.Simulators.SystemComparisons.Output.OutputSystemShift shift);
        SystemComparisonDemand CalculateDemandCost(decimal demandRate);
    }
}
