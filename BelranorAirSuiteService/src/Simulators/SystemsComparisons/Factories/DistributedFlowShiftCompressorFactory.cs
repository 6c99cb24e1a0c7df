/*
 * Wraps a CorrectedShiftCompressor with its share of demand, either from a load fraction or from
 * an assigned flow. The control-gap path also forces the Load/Unload control type.
 */
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Factories
{
    public class DistributedFlowShiftCompressorFactory : IDistributedFlowShiftCompressorFactory
    {

        public DistributedFlowShiftCompressorFactory()
        {
        }

	    public DistributedFlowShiftCompressor GetCompressor(CorrectedShiftCompressor compressor, decimal loadPercent)
        {
            // loadPercent is a fraction of the corrected rated flow: 0.6 of 120 acfm gives 72
            // acfm.
            var flow = compressor.RatedFlow.GetValueAsAcfm() * loadPercent;
	        return new DistributedFlowShiftCompressor(compressor, loadPercent, new FlowAcfm(flow));
        }

	    public DistributedFlowShiftCompressor GetCompressor(CorrectedShiftCompressor compressor, IFlow distributedFlow)
	    {
		    // This divides the raw Value of the two flows, so the ratio is right only when both
		    // are in the same unit. For example, 40 / 80 gives 0.5. A zero rated flow throws
		    // DivideByZeroException.
		    var usedFlow = distributedFlow.Value / compressor.RatedFlow.Value;

		    return new DistributedFlowShiftCompressor(compressor, usedFlow, distributedFlow);
	    }

	    public DistributedFlowShiftCompressor GetCompressorWithControlGap(CorrectedShiftCompressor compressor, IFlow distributedFlow)
	    {
		    var systemSpace = distributedFlow.Value / compressor.RatedFlow.Value;

		    // This uses the constructor that sets UseMeasurements to false and fixes the control
		    // type to "Load/Unload".
		    return new DistributedFlowShiftCompressor(compressor, systemSpace, distributedFlow, "Load/Unload");
	    }
	    
    }
}
