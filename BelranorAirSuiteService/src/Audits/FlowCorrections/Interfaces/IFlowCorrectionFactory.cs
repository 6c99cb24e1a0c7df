/*
 * A factory chooses a flow correction by stage count and rated full-load pressure, and that
 * correction then adjusts an acfm value for a given pressure.
 */
namespace Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces
{
    public interface IFlowCorrection
    {
        decimal CalculateCorrectedFlow(decimal pressure, decimal acfm);
    }

    public interface IFlowCorrectionFactory
    {
        IFlowCorrection GetFlowCorrection(int stages, decimal ratedFullLoadPressure);
    }
}
