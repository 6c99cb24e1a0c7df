namespace Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces
{
    /// <summary>
    /// Flow of a three-step compressor: full, half or no rated capacity.
    /// </summary>
    public interface IThreeStepFlowCalculator : IFlowCalculator
    {
    }
}
