/*
 * Prices a power value at a base rate over annual hours and returns a decimal cost.
 */
using Belranor.AirSuite.Core.Units.Power;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorAnnualCosts
{
    public interface IAnnualCostCalculator
    {
        decimal Calculate(IPower power, decimal baseRate, decimal annualHours);
    }
}
