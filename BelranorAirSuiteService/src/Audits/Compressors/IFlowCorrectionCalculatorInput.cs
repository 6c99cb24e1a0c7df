/*
 * Exposes the two compressor values that IFlowCorrectionFactory.GetFlowCorrection takes: stage
 * count and rated full-load pressure.
 */
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;

namespace Belranor.AirSuite.Service.Audits.Compressors
{
    public interface IFlowCorrectionCalculatorInput
    {
        int Stages { get;}

        decimal RatedFullLoadPressure { get; }     
    }
}
