/*
 * Distributes a shift's required system flow over corrected shift compressors and returns
 * distributed-flow compressors, sitting between the corrected and distributed-flow steps.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes
{
    public interface ISequencingModeInput
    {
        IEnumerable<DistributedFlowShiftCompressor> DistributeFlow(IFlow systemShiftRequiredFlow, IEnumerable<CorrectedShiftCompressor> compressorFlows);
    }
}
