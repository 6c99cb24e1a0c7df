namespace Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces
{
    /// <summary>
    /// Flow of a variable-speed compressor with variable displacement (spiral valve).
    /// </summary>
    public interface IVariableSpeedSpiralValveFlowCalculator : IFlowCalculator
    {
    }
}
