/*
 * Turns a spiral-valve compressor's power percent into flow by a chain of range checks, each band
 * overwriting the result, then scales that by rated full-load capacity.
 */
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Audits.FlowCalculators
{
    /// <summary>
    /// Spiral-valve curve through (24.2, 20), (40, 37), (53, 50) and (60, 60), then flow equals
    /// power: the inverse of VariableSpeedDispPercentPowerCalculator's power curve.
    /// </summary>
    public class VariableSpeedSpiralValveFlowCalculator : IVariableSpeedSpiralValveFlowCalculator
    {
        public decimal CalculateAcfm(NonCentrifugalCompressor compressor, double powerPercent)
        {
            decimal result = 0;

            if ((decimal)powerPercent <= 24.2m)
            {
                // The slope is 20 / 24.2, so 24.2 percent power gives exactly 20.
                result = (decimal)powerPercent * 0.8264462809917355371900826446m;
            }

            if ((decimal)powerPercent > 24.2m && (decimal)powerPercent < 40)
            {
                // This band starts at 20 at 24.2 percent power and rises with a slope of about
                // 1.064.
                result = (decimal)powerPercent * 1.0638297872340425531914893617m - 5.7446808510638297872340425532m;
            }

            if ((decimal)powerPercent >= 40 && (decimal)powerPercent <= 53)
            {
                // Here flow is 37 at 40 and 50 at 53.
                result = (decimal)powerPercent - 3;
            }

            if ((decimal)powerPercent > 53 && (decimal)powerPercent < 60)
            {
                // The slope is 10 / 7, so 53 gives 50 and 60 gives 60.
                result = (decimal)powerPercent * 1.4285714285714285714285714286m -
                         25.714285714285714285714285714m;
            }

            if ((decimal)powerPercent >= 60)
            {
                result = (decimal)powerPercent;
            }

            // This check overrides every band above it, so a high unload percent zeroes flow even
            // on the upper segments.
            if ((decimal)powerPercent <= compressor.RatedAirendUnloadPercent)
            {
                result = 0;
            }

            // Power above 100 percent is capped at full flow.
            if ((decimal)powerPercent > 100)
            {
                result = 100;
            }

            return (result / 100) * compressor.RatedFullLoadCapacity;
        }
    }
}
