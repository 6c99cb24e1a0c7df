namespace Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces
{
    /// <summary>
    /// Flow of a variable-speed compressor.
    /// </summary>
    public interface IVariableSpeedFlowCalculator : IFlowCalculator
    {
    }
}
