/*
 * Supplies a sequencing mode with a parameterless constructor that fits the same
 * ISequencingModeInput contract as the other modes: given a required shift flow and corrected
 * shift compressors, it is to yield distributed compressors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing
{
    public class CustomMode: ISequencingModeInput
    {
        public CustomMode()
        {
            
        }
        public IEnumerable<DistributedFlowShiftCompressor> DistributeFlow(IFlow systemShiftRequiredFlow, IEnumerable<CorrectedShiftCompressor> compressorFlows)
        {
            var isTrim = compressorFlows.First().IsTrim;

            throw new NotImplementedException();
        }
    }
}
