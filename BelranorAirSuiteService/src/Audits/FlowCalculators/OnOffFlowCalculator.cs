/*
 * Treats any reading of 40 percent power or more as running at rated full-load capacity, and
 * anything below as zero flow, whatever the compressor's other settings.
 */
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Audits.FlowCalculators
{
    public class OnOffFlowCalculator : IOnOffFlowCalculator
    {
        public decimal CalculateAcfm(NonCentrifugalCompressor compressor, double powerPercent)
        {
            if (powerPercent >= 40)
            {
                return compressor.RatedFullLoadCapacity;
            }

            return 0;
        }
    }
}
