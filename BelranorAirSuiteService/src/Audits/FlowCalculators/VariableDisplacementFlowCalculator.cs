/*
 * Maps a variable-displacement compressor's power percent to a flow percent along a
 * piecewise-linear curve, then scales that by rated full-load capacity.
 */
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Audits.FlowCalculators
{
    public class VariableDisplacementFlowCalculator : IVariableDisplacementFlowCalculator
    {
        public decimal CalculateAcfm(NonCentrifugalCompressor compressor, double powerPercent)
        {
            decimal result;
            if ((decimal)powerPercent > compressor.RatedAirendUnloadPercent && (decimal)powerPercent <= 60)
            {
                // From the unload percent U to 60, flow rises linearly from 0 to 40 percent; with
                // U = 20, 40 percent power gives 20.
                result = ((decimal)powerPercent *
                         (40 / (60 - compressor.RatedAirendUnloadPercent))) - compressor.RatedAirendUnloadPercent *
                         (40 / (60 - compressor.RatedAirendUnloadPercent));
            }
            else
            {
                result = 0;
            }

            if ((decimal)powerPercent > 60 && (decimal)powerPercent <= 62)
            {
                // Between 60 and 62 percent power, flow rises from 40 to 50.
                result = (decimal)powerPercent * 5 - 260;
            }

            if ((decimal)powerPercent > 62)
            {
                // Above 62 percent power, flow is 50 at 62 and reaches 100 at 100.
                result = (decimal)powerPercent * 50 / 38 - 31.578947368421052631578947368m;
            }

            // These last two checks come after the bands so that they override them.
            if ((decimal)powerPercent <= compressor.RatedAirendUnloadPercent)
            {
                result = 0;
            }

            if (powerPercent > 100)
            {
                result = 100;
            }

            return (result / 100) * compressor.RatedFullLoadCapacity;
        }
    }
}
