/*
 * Annual energy cost is hours × rate × kilowatts. Example: 8000 h × 0.10 × 50 kW = 4000.
 */
using Belranor.AirSuite.Core.Units.Power;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorAnnualCosts
{
    public class AnnualCostCalculator : IAnnualCostCalculator
    {
        public decimal Calculate(IPower power, decimal baseRate, decimal annualHours)
        {
            return annualHours * baseRate * power.GetValueAsKiloWatts();
        }
    }
}
