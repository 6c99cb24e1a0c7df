/*
 * Fills compressors one after another in the order given: each takes as much of the remaining
 * target flow as its rated flow allows. The returned list matches the input by position.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;
using Belranor.AirSuite.Core.Units.Flow;
using System;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing
{
    public class MachineOrderCalculator: IMachineOrderCalculator
    {
        public List<IFlow> GetOrderedFlows(IFlow targetFlow, IEnumerable<ICompressorRatedFlow> orderedCompressors)
        {
            var unallocatedFlow  = targetFlow.GetValueAsAcfm();            
            var flows            = new List<IFlow>();

            foreach (var machineOrderCompressorPair in orderedCompressors)
            {
                var assignedFlow = GetAssignedFlow(machineOrderCompressorPair, unallocatedFlow);
                // A target of 500 with ratings of 300, 300 and 300 gives 300, 200 and 0. Flow
                // beyond total capacity is left unassigned and is not reported.
                unallocatedFlow -= assignedFlow.Value;

                flows.Add(assignedFlow);
            }

            return flows;
        }

        private static FlowAcfm GetAssignedFlow(ICompressorRatedFlow compressor, decimal unallocatedFlow)
        {
            var ratedFlow    = compressor.RatedFlow.GetValueAsAcfm();
            var assignedFlow = Math.Min(unallocatedFlow, ratedFlow);

            return new FlowAcfm(assignedFlow);            
        }
    }
}
