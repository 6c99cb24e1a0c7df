/*
 * Returns an audit flow correction selected from a stage count and a rated full-load pressure
 * given as a plain decimal.
 */
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.FlowCorrections.Interfaces
{
    public interface ISystemFlowCorrectionFactory
    {
        IFlowCorrection GetFlowCorrection(int stages, decimal ratedFullLoadPressure);
    }
}
