/*
 * Wraps a corrected shift compressor together with the flow assigned to it, given either as a load
 * percent or as a flow object.
 */
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Factories
{
    public interface IDistributedFlowShiftCompressorFactory
    {
        DistributedFlowShiftCompressor GetCompressor(CorrectedShiftCompressor compressor, decimal loadPercent);
        DistributedFlowShiftCompressor GetCompressor(CorrectedShiftCompressor compressor, IFlow distributedFlow);
        /// <summary>
        /// A separate entry point for the control-gap case, which also takes a flow.
        /// </summary>
        DistributedFlowShiftCompressor GetCompressorWithControlGap(CorrectedShiftCompressor correctedShiftCompressor, IFlow flow);
    }
}
