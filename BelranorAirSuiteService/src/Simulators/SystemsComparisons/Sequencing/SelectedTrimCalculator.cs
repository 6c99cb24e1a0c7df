/*
 * Selected-trim sequencing loads the base compressors fully in machine order and leaves the last
 * part of the demand for one chosen trim compressor. If a base compressor would run only partly
 * loaded (a control gap), the trim and every started base compressor instead share one load
 * fraction. The result maps Id to flow, with base compressors first in order and the trim last,
 * plus a flag saying which path was taken.
 */
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing
{
    public class SelectedTrimCalculator : ISelectedTrimCalculator
    {
        private readonly ILoadPercentCalculator _loadPercentCalculator;

        public SelectedTrimCalculator(ILoadPercentCalculator loadPercentCalculator)
        {
            _loadPercentCalculator = loadPercentCalculator;
        }

        public SelectedTrimFlowDistribution DistributeFlow(IFlow targetFlow, IList<CorrectedShiftCompressor> machineOrderCompressors, ICompressorRatedFlow selectedTrimCompressor)
        {
            // The trim's rated flow is the threshold: base compressors keep starting only while
            // the remaining demand is larger than the trim could cover alone.
            var staticFlowLimit         = selectedTrimCompressor.GetRatedFlowAcfm();
            var dynamicFlowLimit        = targetFlow.GetValueAsAcfm();
            var index                   = 0;
            var assignedFlows           = new Dictionary<Guid, IFlow>();
            var isControlGap            = false;
            // If the target is at or below the trim's rating, the loop never runs: every base
            // compressor is off and the trim takes the whole target.
            var compressorsFullyLoaded  = dynamicFlowLimit > staticFlowLimit && index < machineOrderCompressors.Count && !isControlGap;

            while (compressorsFullyLoaded)
            {                
                var machineOrderCompressor  = machineOrderCompressors[index];
                var ratedFlow               = (decimal)machineOrderCompressor.RatedFlow.GetValueAsAcfm();
                var assignedFlow            = Math.Min(ratedFlow, dynamicFlowLimit);

                // A gap means the remaining demand was below this compressor's rating, so it could
                // not be fully loaded. The loop then stops, and index already counts this
                // compressor.
                isControlGap            = assignedFlow < ratedFlow;
                var actualAssignedFlow  = new FlowAcfm(assignedFlow);
                
                assignedFlows.Add(machineOrderCompressor.Id, actualAssignedFlow);
                dynamicFlowLimit -= assignedFlow;

                index++;
                compressorsFullyLoaded  = dynamicFlowLimit > staticFlowLimit && index < machineOrderCompressors.Count && !isControlGap;
            }
            // With trim rated 100 and bases 300 and 300, a target of 350 loads the first base at
            // 300 and leaves 50. Since 50 is not above 100, no gap occurs.
            if (!isControlGap)
            {
                return GetSelectedTrimFlows(machineOrderCompressors, selectedTrimCompressor, index, assignedFlows, dynamicFlowLimit);
            }

            // A target of 450 loads the first base at 300, then gives the second base only 150 of
            // its 300, which is a gap. The loop's partial assignments are discarded, and the
            // schedule is rebuilt.
            return GetControlGapFlows(targetFlow, index, selectedTrimCompressor, machineOrderCompressors);
        }

        private SelectedTrimFlowDistribution GetControlGapFlows(
            IFlow targetFlow,
            int index,
            ICompressorRatedFlow selectedTrimCompressor,
            IList<CorrectedShiftCompressor> machineOrderCompressors)
        {
            var onCompressors = new List<ICompressorRatedFlow>
            {
                selectedTrimCompressor
            };
            onCompressors.AddRange(machineOrderCompressors.Take(index));
            // Capacity is the trim plus the first index base compressors. In the 450 example this
            // is 100 + 300 + 300 = 700, so the load fraction is about 0.643.
            var loadPercent      = _loadPercentCalculator.CalculateLoadPercent(targetFlow, onCompressors);
            var assignedSchedule = new Dictionary<Guid, IFlow>();
            for (var i = 0; i < index; i++)
            {
                var machineOrderCompressor = machineOrderCompressors[i];
                var assignedFlow   = (decimal)machineOrderCompressor.RatedFlow.GetValueAsAcfm() * loadPercent;

                assignedSchedule.Add(machineOrderCompressor.Id, new FlowAcfm(assignedFlow));
            }
            // Base compressors after the gap are listed with zero flow, so every input compressor
            // appears in the schedule.
            for (var i = index; i < machineOrderCompressors.Count; i++)
            {
                var machineOrderCompressor = machineOrderCompressors[i];
                
                assignedSchedule.Add(machineOrderCompressor.Id, new FlowAcfm(decimal.Zero));
            }
            var ratedFlow      = (decimal)selectedTrimCompressor.GetRatedFlowAcfm();
            // In the example, each base gets about 192.86 and the trim about 64.29, summing to the
            // 450 target.
            var assignment     = ratedFlow * loadPercent;  

            assignedSchedule.Add(selectedTrimCompressor.Id, new FlowAcfm(assignment));

            return new SelectedTrimFlowDistribution(assignedSchedule, true);
        }

        private static SelectedTrimFlowDistribution GetSelectedTrimFlows(
            IList<CorrectedShiftCompressor> machineOrderCompressors,
            ICompressorRatedFlow selectedTrimCompressor, int index,
            Dictionary<Guid, IFlow> flows,
            decimal unallocatedFlow
            )
        {
            // Compressors not started in the loop are added with zero flow, after the loaded ones,
            // to keep machine order.
            while (index < machineOrderCompressors.Count)
            {
                var offCompressor = machineOrderCompressors[index];
                flows.Add(offCompressor.Id, new FlowAcfm(decimal.Zero));
                index++;
            }
            var ratedFlow = selectedTrimCompressor.GetRatedFlowAcfm();
            // Caps the trim at its rating; any demand beyond full bases plus a full trim is left
            // unassigned. In the 350 example, the trim gets 50.
            var assignedFlow = Math.Min(unallocatedFlow, ratedFlow);

            // Adding the trim Id throws if it is also among the base compressors.
            flows.Add(selectedTrimCompressor.Id, new FlowAcfm(assignedFlow));

            return new SelectedTrimFlowDistribution(flows, false);
        }

    }
}
