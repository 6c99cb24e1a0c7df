namespace Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces
{
    /// <summary>
    /// Flow of a load/unload compressor: rated capacity when loaded, none when unloaded.
    /// </summary>
    public interface ILoadUnloadFlowCalculator : IFlowCalculator
    {
    }
}
