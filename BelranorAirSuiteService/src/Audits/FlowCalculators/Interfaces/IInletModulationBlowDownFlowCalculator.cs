namespace Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces
{
    /// <summary>
    /// Flow of an inlet-modulation compressor with blow down.
    /// </summary>
    public interface IInletModulationBlowDownFlowCalculator : IFlowCalculator
    {
    }
}
