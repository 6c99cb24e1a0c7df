namespace Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces
{
    /// <summary>
    /// Flow of an on/off compressor: rated capacity when on, none when off.
    /// </summary>
    public interface IOnOffFlowCalculator : IFlowCalculator
    {
    }
}
