/*
 * Computes cycle times as a storage term (volume * load delta * 60) divided by a capacity
 * difference times rated capacity and ambient pressure. Decimal division throws
 * DivideByZeroException when that difference is zero.
 */
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    public class TimeLoadedCalculator : ITimeLoadedCalculator
    {
        public decimal CalculateTimeLoaded(decimal percentCapacity, decimal stepPercent, decimal storageVolume, decimal loadDelta, decimal ratedCapacity, decimal ambientPressure)
        {
            var numerator = storageVolume*loadDelta*60;
            // Callers negate both percentCapacity and stepPercent to get stepPercent -
            // capacity/100 instead; e.g. 50 percent and step 0, with 60000 over 1000, gives 120.
            var denominator = ((percentCapacity / 100) - stepPercent) * ratedCapacity * ambientPressure;
            return numerator/denominator;
        }

        public decimal CalculateTimeUnloaded(decimal percentCapacity, decimal storageVolume, decimal loadDelta, decimal ratedCapacity, decimal ambientPressure)
        {
            var numerator = storageVolume * loadDelta * 60;
            var denominator = (percentCapacity / 100) * ratedCapacity * ambientPressure;
            return numerator / denominator;
        }
    }
}
