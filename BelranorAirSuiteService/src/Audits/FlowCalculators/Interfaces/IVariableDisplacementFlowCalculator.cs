namespace Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces
{
    /// <summary>
    /// Flow of a variable-displacement compressor.
    /// </summary>
    public interface IVariableDisplacementFlowCalculator : IFlowCalculator
    {
    }
}
