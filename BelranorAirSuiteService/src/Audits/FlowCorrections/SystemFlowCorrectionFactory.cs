/*
 * Makes the same stage-count choice as the audit flow correction factory, giving one stage the
 * single-stage formula and every other count the multi-stage one, but is exposed through the
 * simulators' system factory interface.
 */
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.FlowCorrections.Interfaces;

namespace Belranor.AirSuite.Service.Audits.FlowCorrections
{
    public class SystemFlowCorrectionFactory : ISystemFlowCorrectionFactory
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
