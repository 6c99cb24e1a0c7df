/*
 * Turns simulated shift outputs for one system into per-compressor shift summaries, and also
 * provides a separate accumulator that totals shift results per compressor.
 * ManualShiftSummaryService must be initialized with a project and system before outputs are
 * added. Each added shift is kept whole. When summaries are calculated, each shift is matched by
 * index to the system's configured shift for its name, expanded into one audit line per output
 * compressor, and converted into a summary. CumulativeShiftSummary instead keeps running totals in
 * slots indexed by compressor index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Service.Audits.Shifts;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts
{
    public class ManualShiftSummaryService : IShiftSummaryService, IManualShiftSummaryService
    {
        private SimulatorSystem _system;

        private IList<OutputSystemShift> _shifts;
        private Guid _projectId;

        public void Initialize(Guid projectId, SimulatorSystem system)
        {
            _system = system;
            _projectId = projectId;

            // Initialize replaces the list, so calling it again discards shifts added earlier.
            // UpdateCumulativeValues fails if it is called before Initialize, because the list is
            // still null.
            _shifts = new List<OutputSystemShift>();
        }

        public void UpdateCumulativeValues(OutputSystemShift shift)
        {
            // Shifts are stored rather than summed, so no summary work happens until
            // CalculateShiftSummaries runs.
            _shifts.Add(shift);
        }

        public IList<SystemShiftSummary> CalculateShiftSummaries()
        {
            var lines = new List<AuditDataSystemShiftSummary>();

            foreach (var shift in _shifts)
            {
                // First throws InvalidOperationException if the system's shift set has no shift
                // with this index. The configured shift is used only for its name.
                var slsShift = _system.ShiftSet.Shifts.First(x => x.Index == shift.ShiftIndex);
                // Each output compressor becomes a point carrying its power in kilowatts, its
                // flows, and the shift's total required flow.
                var points =
                    shift.OutputCompressors.Select(
                        x =>
                            new AuditSystemShiftCompressorPoint(
                                x.CompressorName,
                                x.CompressorIndex,
                                x.Power.GetValueAsKiloWatts(),
                                x.DistributedFlow,
                                shift.RequiredFlow,
                                x.RatedFlow))
                        .ToList();

                foreach (var point in points)
                {
                    // A compressor counts as running in this shift only when the point's flow is
                    // positive, so a flow of 0 gives a count of 0.
                    var count = point.Flow > 0 ? 1 : 0;
                    var line = new AuditDataSystemShiftSummary(
                        _projectId,
                        _system.Id,
                        shift.ShiftIndex,
                        point.CompressorIndex,
                        slsShift.ShiftName,
                        point.CompressorName,
                        point.Flow,
                        point.Power,
                        point.RatedFlow,
                        shift.AnnualHours,
                        _system.Utility.BaseRate,
                        shift.RequiredFlow,
                        count);
                    lines.Add(line);
                }
            }
            // The result holds one summary per compressor per added shift, in the order the shifts
            // were added, and is empty when none were added.
            return lines.Select(x => x.GetSystemShiftSummary()).ToList();
        }
    }

    /// <summary>
    /// Running totals over shift outputs, with one slot per compressor index in each per-compressor
    /// list.
    /// </summary>
    public class CumulativeShiftSummary
    {
        public CumulativeShiftSummary(int systemCompressorsCount)
        {
            
            PointsCount = 0;
            SummedRequiredFlow = 0M;
            // new int[n] gives n zeros, so each list is pre-sized and addressed directly by
            // compressor index. An index at or beyond the constructor's count throws
            // ArgumentOutOfRangeException.
            RunningPointsCount = new List<int>(new int[systemCompressorsCount]);
            SummedCompressorDistributedFlow = new List<decimal>(new decimal[systemCompressorsCount]);
            SummedCompressorRatedFlow = new List<decimal>(new decimal[systemCompressorsCount]);
            SummedCompressorPower = new List<decimal>(new decimal[systemCompressorsCount]);
        }

        public int PointsCount { get; set; }
        public decimal SummedRequiredFlow { get; set; }
        public IList<int> RunningPointsCount { get; set; }
        public IList<decimal> SummedCompressorDistributedFlow { get; set; }
        public IList<decimal> SummedCompressorRatedFlow { get; set; }
        public IList<decimal> SummedCompressorPower { get; set; }

        public void UpdateCumulativeValues(OutputSystemShift shift)
        {
            PointsCount++;
            SummedRequiredFlow += shift.RequiredFlowScfm;
            foreach (var compressor in shift.OutputCompressors)
            {
                // Power is summed for every compressor on every point, while the running count and
                // flow sums grow only for running compressors. For example, across two points
                // where a compressor runs in just one, RunningPointsCount is 1 but its power
                // includes both points.
                SummedCompressorPower[compressor.CompressorIndex] += compressor.Power.GetValueAsKiloWatts();
                if (compressor.IsRunning)
                {
                    RunningPointsCount[compressor.CompressorIndex]++;
                    SummedCompressorDistributedFlow[compressor.CompressorIndex] += compressor.DistributedFlow;
                    SummedCompressorRatedFlow[compressor.CompressorIndex] += compressor.RatedFlow;
                }
            }
        }
    }
}
