namespace Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces
{
    /// <summary>
    /// Flow of an inlet-modulation compressor without sump blow down.
    /// </summary>
    public interface IInletModulationNoSumpBlowDownFlowCalculator : IFlowCalculator
    {
    }
}
