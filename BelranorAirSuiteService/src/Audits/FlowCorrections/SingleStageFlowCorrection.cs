/*
 * Raises flow by 0.0005 of itself per unit the measured pressure falls below the rated full-load
 * pressure, and lowers it above; rated 125 and measured 115 give a factor of 1.005.
 */
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;

namespace Belranor.AirSuite.Service.Audits.FlowCorrections
{
    public class SingleStageFlowCorrection : ISingleStageFlowCorrection
    {
        private readonly decimal _ratedFullLoadPressure;

        public SingleStageFlowCorrection(decimal ratedFullLoadPressure)
        {
            _ratedFullLoadPressure = ratedFullLoadPressure;
        }

        public decimal CalculateCorrectedFlow(decimal pressure, decimal acfm)
        {
            return acfm * (1.0M + .0005M * (_ratedFullLoadPressure - pressure));
        }
    }
}
