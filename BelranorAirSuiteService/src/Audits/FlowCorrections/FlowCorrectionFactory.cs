/*
 * Picks a flow correction by stage count: one stage gets the single-stage formula, and any other
 * count, zero included, gets the multi-stage one, built fresh around the given rated pressure.
 */
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;

namespace Belranor.AirSuite.Service.Audits.FlowCorrections
{
    public class FlowCorrectionFactory : IFlowCorrectionFactory
    {
        public IFlowCorrection GetFlowCorrection(int stages, decimal ratedFullLoadPressure)
        {
            if (stages == 1)
            {
                return new SingleStageFlowCorrection(ratedFullLoadPressure);
            }

            return new MultiStageFlowCorrection(ratedFullLoadPressure);
        }
    }
}
