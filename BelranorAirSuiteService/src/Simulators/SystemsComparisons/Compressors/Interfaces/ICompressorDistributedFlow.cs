/*
 * Adds to the compressor id the compressor's percent of rated flow and the flow distributed to it.
 */
using Belranor.AirSuite.Core.Units.Flow;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces
{
    public interface ICompressorDistributedFlow : ICompressorId
    {
        decimal PercentRatedFlow { get; }
        IFlow DistributedFlow { get; }
    }
}
