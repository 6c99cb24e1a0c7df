namespace Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces
{
    /// <summary>
    /// Flow correction of a multi-stage compressor.
    /// </summary>
    public interface IMultiStageFlowCorrection : IFlowCorrection
    {
    }
}
