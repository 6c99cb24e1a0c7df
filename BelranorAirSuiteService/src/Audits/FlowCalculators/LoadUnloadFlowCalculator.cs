/*
 * Treats the compressor as fully loaded, delivering its rated full-load capacity, once power
 * percent reaches its PercentLoaded threshold, and as delivering nothing below it.
 */
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Audits.FlowCalculators
{
    public class LoadUnloadFlowCalculator : ILoadUnloadFlowCalculator
    {
        public decimal CalculateAcfm(NonCentrifugalCompressor compressor, double powerPercent)
        {
            if (powerPercent >= (double) compressor.PercentLoaded)
            {
                return compressor.RatedFullLoadCapacity;
            }

            return 0;
        }
    }
}
