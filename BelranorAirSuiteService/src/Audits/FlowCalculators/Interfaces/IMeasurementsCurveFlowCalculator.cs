namespace Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces
{
    /// <summary>
    /// Flow from the compressor's measured points, corrected to standard conditions.
    /// </summary>
    public interface IMeasurementsCurveFlowCalculator : IFlowCalculator
    {
    }
}
