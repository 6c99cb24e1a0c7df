/*
 * Exposes a compressor's rated flow both as a flow object and as a decimal from GetRatedFlowAcfm.
 */
using Belranor.AirSuite.Core.Units.Flow;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces
{
    public interface ICompressorRatedFlow : ICompressorId
    {
        IFlow RatedFlow { get; }
        decimal GetRatedFlowAcfm();
    }
}
