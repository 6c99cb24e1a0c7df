namespace Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces
{
    /// <summary>
    /// Flow correction of a single-stage compressor.
    /// </summary>
    public interface ISingleStageFlowCorrection : IFlowCorrection
    {
    }
}
