/*
 * Splits a target airflow across an ordered list of compressors: units ahead of the first trim
 * compressor are base-loaded up to their rating, and the trim compressors together take the
 * remainder at one shared load percent from the injected ILoadPercentCalculator. DistributeFlow
 * walks the list once and subtracts each assignment from the remaining flow. It calls
 * AllocateTrimLoad when the trims can cover what remains, or after the loop if that never
 * happened. It then adds zero entries so that every compressor Id has a flow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing
{
    /// <summary>
    /// Bundles a per-compressor flow map keyed by compressor Id with an IsControlGap flag.
    /// </summary>
    public class SelectedTrimFlowDistribution
    {
        public SelectedTrimFlowDistribution(IDictionary<Guid, IFlow> flows, bool isControlGap)
        {
            Flows = flows;
            IsControlGap = isControlGap;
        }

        public IDictionary<Guid, IFlow> Flows { get; }
        public bool IsControlGap { get; }
    }

    public class CustomModeCalculator : ICustomModeCalculator
    {
        private readonly ILoadPercentCalculator _loadPercentCalculator;

        public CustomModeCalculator(ILoadPercentCalculator loadPercentCalculator)
        {
            _loadPercentCalculator = loadPercentCalculator;
        }

        /// <summary>
        /// The result has one acfm entry per compressor Id. Example: target 500, with base A rated
        /// 200 followed by trims B and C rated 150 each. A gets 200, leaving 300, which equals the
        /// trim capacity, so the trims share 300 at the calculator's load percent (150 each if it
        /// returns 1). C's pass then finds the flow allocated and adds nothing.
        /// </summary>
        public IDictionary<Guid, IFlow> DistributeFlow(IFlow targetFlow, IList<CorrectedShiftCompressor> compressors)
        {
            decimal unallocatedFlow = targetFlow.GetValueAsAcfm();
            List<CorrectedShiftCompressor> trimCompressors = compressors.Where(x => x.IsTrim).ToList();
            // This is the Index property of the first trim compressor, compared below with the
            // loop position. With no trims it is Int32.MaxValue, so every compressor goes through
            // the base-load branch.
            int trimStartIndex = compressors.FirstOrDefault(x => x.IsTrim)?.Index ?? Int32.MaxValue;
            decimal trimCompressorsCapacity = trimCompressors.Sum(x => x.GetRatedFlowAcfm());
            int currentIndex = 0;
            var flows = new Dictionary<Guid, IFlow>();
            bool isTrimAllocated = false;

            for (; currentIndex < compressors.Count; currentIndex++)
            {
                CorrectedShiftCompressor currentCompressor = compressors[currentIndex];
                decimal currentCompressorFlow;

                // Trim branch: once the loop reaches the trim start and the trims' combined rating
                // can cover what remains, all trim compressors are assigned in one call.
                if (currentIndex >= trimStartIndex && unallocatedFlow <= trimCompressorsCapacity && !IsFullyAllocatedFlow(unallocatedFlow))
                {
                    isTrimAllocated = true;
                    currentCompressorFlow = AllocateTrimLoad(unallocatedFlow, trimCompressors, trimCompressorsCapacity, flows);
                }
                else if (currentIndex < trimStartIndex || (!currentCompressor.IsTrim && unallocatedFlow >= currentCompressor.GetRatedFlowAcfm()))
                {
                    // Before the trim start a compressor may be partly loaded by Math.Min. At or
                    // after it, only a non-trim compressor whose full rating fits the remainder is
                    // taken.
                    currentCompressorFlow = Math.Min(unallocatedFlow, currentCompressor.GetRatedFlowAcfm());
                    flows.Add(currentCompressor.Id, new FlowAcfm(currentCompressorFlow));
                }
                else if (IsFullyAllocatedFlow(unallocatedFlow) || currentCompressor.IsTrim)
                {
                    // Nothing is left, or a trim compressor was reached before the trims could
                    // cover the remainder. No entry is added here; the zero fill below supplies
                    // it.
                    currentCompressorFlow = 0;
                }
                else
                {
                    // Reached by a non-trim compressor at or after the trim start whose rating
                    // exceeds the remaining flow, while that flow still exceeds trim capacity.
                    throw new NotImplementedException();
                }

                unallocatedFlow -= currentCompressorFlow;
            }

            // The trims get whatever is left, which may be zero or more than their combined
            // capacity.
            if (!isTrimAllocated)
            {
                AllocateTrimLoad(unallocatedFlow, trimCompressors, trimCompressorsCapacity, flows);
            }

            foreach (CorrectedShiftCompressor compressor in compressors)
            {
                if (!flows.ContainsKey(compressor.Id))
                {
                    flows.Add(compressor.Id, new FlowAcfm(0));
                }
            }

            return flows;
        }

        /// <summary>
        /// Adds one entry per trim compressor with Dictionary.Add, so it throws if any of them is
        /// already in flows. Each trim gets the same load percent of its rated flow. The returned
        /// total is trim capacity times that percent, which the caller subtracts from the remaining
        /// flow.
        /// </summary>
        private decimal AllocateTrimLoad(decimal unallocatedFlow, List<CorrectedShiftCompressor> trimCompressors, decimal trimCapacity, Dictionary<Guid, IFlow> flows)
        {
            decimal loadPercentForTrim = _loadPercentCalculator.CalculateLoadPercent(new FlowAcfm(unallocatedFlow), trimCompressors);
            decimal trimCompressorsAllottedFlow = trimCapacity * loadPercentForTrim;

            foreach (CorrectedShiftCompressor compressor in trimCompressors)
            {
                flows.Add(compressor.Id, new FlowAcfm(loadPercentForTrim * compressor.RatedFlow.GetValueAsAcfm()));
            }

            return trimCompressorsAllottedFlow;
        }

        private bool IsFullyAllocatedFlow(decimal unallocatedFlow)
        {
            // An absolute tolerance of 0.000001 acfm absorbs decimal residue from the repeated
            // subtractions; small negative remainders also count as allocated.
            return Math.Abs(unallocatedFlow) < 0.000001m;
        }
    }
}
