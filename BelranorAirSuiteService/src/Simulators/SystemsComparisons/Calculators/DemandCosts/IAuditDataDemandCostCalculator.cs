namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.DemandCosts
{
    /// <summary>
    /// Demand cost calculator driven by a project's audit data.
    /// </summary>
    public interface IAuditDataDemandCostCalculator : IDemandCostCalculator
    {
    }
}
