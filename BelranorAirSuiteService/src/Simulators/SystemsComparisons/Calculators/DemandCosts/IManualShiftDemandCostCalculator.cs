namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.DemandCosts
{
    /// <summary>
    /// Demand cost calculator for manually entered shift data.
    /// </summary>
    public interface IManualShiftDemandCostCalculator : IDemandCostCalculator
    {
    }
}
