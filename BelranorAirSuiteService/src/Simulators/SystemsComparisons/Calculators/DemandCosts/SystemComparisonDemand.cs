/*
 * Immutable result that pairs the annual demand cost with the peak demand it was computed from.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.DemandCosts
{
    public class SystemComparisonDemand
    {
        public SystemComparisonDemand(decimal demandCost, decimal peakDemand)
        {
            DemandCost = demandCost;
            PeakDemand = peakDemand;
        }
        public decimal DemandCost { get; }
        public decimal PeakDemand { get; }
    }
}
