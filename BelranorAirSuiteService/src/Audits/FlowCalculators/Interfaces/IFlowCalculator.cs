/*
 * Declares a calculator that returns a decimal Acfm for a non-centrifugal compressor at a given
 * double power percent.
 */
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Service.Audits.Compressors;


namespace Belranor.AirSuite.Service.Audits.FlowCalculators.Interfaces
{
    public interface IFlowCalculator
    {
        decimal CalculateAcfm(NonCentrifugalCompressor compressor, double powerPercent);
    }
}
