namespace Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces
{
    /// <summary>
    /// Flow of a five-step compressor: 100, 75, 50, 25 or 0% of rated capacity.
    /// </summary>
    public interface IFiveStepFlowCalculator : IFlowCalculator
    {
    }
}
