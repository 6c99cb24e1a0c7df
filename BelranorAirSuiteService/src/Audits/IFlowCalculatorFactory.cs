/*
 * Chooses the flow calculator for a non-centrifugal compressor, which then turns power percent
 * into acfm.
 */
using Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces;
using Belranor.AirSuite.Service.Audits.Compressors;

namespace Belranor.AirSuite.Service.Audits
{
    public interface IFlowCalculatorFactory
    {
        IFlowCalculator GetFlowCalculator(NonCentrifugalCompressor compressor);
    }
}
