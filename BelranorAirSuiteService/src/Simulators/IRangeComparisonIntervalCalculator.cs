/*
 * Derives a scale step from a maximum value and an interval count.
 */
namespace Belranor.AirSuite.Service.Simulators
{
    public interface IRangeComparisonIntervalCalculator
    {
        decimal GetScale(decimal maxValue, int intervalamount);
    }
}
