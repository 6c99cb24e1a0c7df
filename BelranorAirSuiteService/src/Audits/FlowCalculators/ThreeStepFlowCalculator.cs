/*
 * Splits power percent into three flow levels around the compressor's PercentLoaded: full capacity
 * at or above it, half capacity from half of it up to it, and zero below half.
 */
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Audits.FlowCalculators
{
    public class ThreeStepFlowCalculator : IThreeStepFlowCalculator
    {
        public decimal CalculateAcfm(NonCentrifugalCompressor compressor, double powerPercent)
        {
            decimal acfm;

            if ((decimal) powerPercent < compressor.PercentLoaded &&
                (decimal) powerPercent >= compressor.PercentLoaded / 2)
            {
                acfm = compressor.RatedFullLoadCapacity / 2;
            }
            else
            {
                acfm = 0;
            }

            // Checked last, so it overrides the half step; with PercentLoaded at 80, readings from
            // 40 to just under 80 give half and 80 or more give full.
            if ((decimal) powerPercent >= compressor.PercentLoaded)
            {
                acfm = compressor.RatedFullLoadCapacity;
            }

            return acfm;
        }
    }
}
