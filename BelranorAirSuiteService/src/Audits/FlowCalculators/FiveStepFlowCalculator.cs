/*
 * Maps measured power, as a percent of full load, to delivered flow as a fixed fraction of rated
 * full-load capacity, stepping down from full at 90 through 0.75 and 0.5 to 0.25, then zero.
 */
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Audits.FlowCalculators
{
    public class FiveStepFlowCalculator : IFiveStepFlowCalculator
    {
        public decimal CalculateAcfm(NonCentrifugalCompressor compressor, double powerPercent)
        {
            decimal acfm;

            if (powerPercent >= 90)
            {
                acfm = compressor.RatedFullLoadCapacity;
            }
            else if (powerPercent < 90 && powerPercent >= 70)
            {
                acfm = .75M * compressor.RatedFullLoadCapacity;
            }
            else if (powerPercent < 70 && powerPercent >= 50)
            {
                acfm = .5M * compressor.RatedFullLoadCapacity;
            }
            else if (powerPercent < 50 && (decimal) powerPercent >= compressor.RatedAirendUnloadPercent - 3)
            {
                acfm = .25M * compressor.RatedFullLoadCapacity;
            }
            else
            {
                acfm = 0;
            }

            return acfm;
        }
    }
}
