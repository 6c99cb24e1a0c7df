/*
 * Maps power percent to flow percent for a variable-speed compressor. Flow is 0.8 per point up to
 * 25 percent power, so 25 gives 20, and then follows a line that reaches 100 at 100. It is zero at
 * or below the airend unload percent, is fixed at 100 above 100, and is then scaled by rated
 * full-load capacity.
 */
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Audits.FlowCalculators
{
    public class VariableSpeedFlowCalculator : IVariableSpeedFlowCalculator
    {
        public decimal CalculateAcfm(NonCentrifugalCompressor compressor, double powerPercent)
        {
            decimal result;
            if ((decimal)powerPercent <= 25)
            {
                result = (decimal)powerPercent * 0.8m;
            }
            else
            {
                result = (decimal)powerPercent * 80 / 75 - 6.6666666666666666666666666667m;
            }

            if ((decimal)powerPercent <= compressor.RatedAirendUnloadPercent)
            {
                result = 0;
            }

            if ((decimal)powerPercent > 100)
            {
                result = 100;
            }

            return (result / 100) * compressor.RatedFullLoadCapacity;
        }
    }
}
