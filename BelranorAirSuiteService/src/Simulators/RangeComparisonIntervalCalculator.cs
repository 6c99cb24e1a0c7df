/*
 * Divides a maximum by an interval count and adds one when the quotient is whole: 100/20 gives 6,
 * while 105/20 gives 5.25.
 */
using System;

namespace Belranor.AirSuite.Service.Simulators
{
    public class RangeComparisonIntervalCalculator : IRangeComparisonIntervalCalculator
    {
        public decimal GetScale(decimal maxValue, int intervalamount)
        {
            var interval = maxValue / intervalamount;
            if ((interval - Math.Floor(interval)) <= 0m)
            {
                return interval + 1;
            }
            return interval;
        }

    }
}
