/*
 * Gives zero flow up to 70 percent power, then follows the same upper line as the sump blow-down
 * case, rising from zero at 70 to full rated capacity at 100; readings above 100 are capped at
 * full capacity.
 */
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Audits.FlowCalculators
{
    /// <summary>
    /// This flow calculator is used for No-Sump Blow-Down Inlet Modulation Compressors.
    /// </summary>
    public class InletModulationNoSumpBlowDownFlowCalculator : IInletModulationNoSumpBlowDownFlowCalculator
    {
        public decimal CalculateAcfm(NonCentrifugalCompressor compressor, double powerPercent)
        {
            decimal percentOfRatedCapacity;

            if (powerPercent <= .70 * 100)
            {
                percentOfRatedCapacity = 0;
            }
            else
            {
                // At 85 percent power this gives 283.33 - 233.33 = 50 percent of rated capacity.
                percentOfRatedCapacity = ((decimal) powerPercent * 10 / 3) - (70 * (30M / 9M));
            }

            if (powerPercent > 100)
            {
                percentOfRatedCapacity = 100M;
            }

            return percentOfRatedCapacity / 100M * compressor.RatedFullLoadCapacity;
        }
    }
}
