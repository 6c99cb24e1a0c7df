/*
 * Accumulates simulated output points into five shift buckets (three weekday shifts, Saturday and
 * Sunday) and turns them into per-compressor shift summaries. Initialize must run first: it stores
 * the system and project and replaces every bucket and counter, which also resets the service for
 * a new run. UpdateCumulativeValues is then called once per output point. It bumps the global
 * point count and annual hours and hands the point to the bucket chosen by GetShiftSummary.
 * CalculateShiftSummaries reads those totals, splits the annual hours by each shift's share of
 * points, and emits five summaries for every compressor that is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Service.Audits.Shifts;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts
{
    /// <summary>
    /// All totals live in instance fields between calls; calling Initialize again discards them.
    /// </summary>
    public class AuditDataShiftSummaryService : IShiftSummaryService, IAuditDataShiftSummaryService
    {
        /// <summary>
        /// Source of the compressor list, the system Id and the utility base rate used when
        /// building summaries.
        /// </summary>
        private SimulatorSystem _system;
        /// <summary>
        /// One bucket per shift, each constructed with the compressor count so that per-compressor
        /// sums can be read at compressor.Index.
        /// </summary>
        private CumulativeShiftSummary _shift1Summary;
        private CumulativeShiftSummary _shift2Summary;
        private CumulativeShiftSummary _shift3Summary;
        private CumulativeShiftSummary _shiftSaturdaySummary;
        private CumulativeShiftSummary _shiftSundaySummary;
        /// <summary>
        /// Points seen across all shifts. It is kept as decimal so the shift shares computed from
        /// it are fractions rather than integer quotients.
        /// </summary>
        private decimal _totalPointsCount;
        /// <summary>
        /// Sum of AnnualHours over every point, later divided among the shifts by their point
        /// share.
        /// </summary>
        private decimal _annualHours;
        /// <summary>
        /// Copied into every summary row.
        /// </summary>
        private Guid _projectId;


        public void Initialize(Guid projectId, SimulatorSystem system)
        {
            _system = system;
            _projectId = projectId;
            // The counters are reset along with the buckets, so a reused instance starts from
            // zero.
            _totalPointsCount = 0;
            _annualHours = 0;
            // Because each bucket is sized by system.Compressors.Count, each compressor's Index is
            // expected to fall below that count when summaries are read.
            _shift1Summary = new CumulativeShiftSummary(system.Compressors.Count);
            _shift2Summary = new CumulativeShiftSummary(system.Compressors.Count);
            _shift3Summary = new CumulativeShiftSummary(system.Compressors.Count);
            _shiftSaturdaySummary = new CumulativeShiftSummary(system.Compressors.Count);
            _shiftSundaySummary = new CumulativeShiftSummary(system.Compressors.Count);
        }

        /// <summary>
        /// Called once per output point after Initialize. The point adds to the global totals, and
        /// its per-shift values go to exactly one bucket.
        /// </summary>
        public void UpdateCumulativeValues(OutputSystemShift shift)
        {
            _totalPointsCount++;
            _annualHours += shift.AnnualHours;
            GetShiftSummary(shift).UpdateCumulativeValues(shift);
        }

        /// <summary>
        /// Flags are tested in a fixed order and the first true one wins, so a point flagged both
        /// Shift1 and Saturday lands in Shift 1. A point with no flag set throws.
        /// </summary>
        private CumulativeShiftSummary GetShiftSummary(OutputSystemShift shift)
        {
            if (shift.AuditSystemShift.IsShift1)
            {
                return _shift1Summary;
            }
            else if (shift.AuditSystemShift.IsShift2)
            {
                return _shift2Summary;
            }
            else if (shift.AuditSystemShift.IsShift3)
            {
                return _shift3Summary;
            }
            else if (shift.AuditSystemShift.IsShiftSaturday)
            {
                return _shiftSaturdaySummary;
            }
            else if (shift.AuditSystemShift.IsShiftSunday)
            {
                return _shiftSundaySummary;
            }
            else
            {
                throw new NotImplementedException("Unknown shift.");
            }
        }

        /// <summary>
        /// At least one point must have been added first. The shift shares divide by
        /// _totalPointsCount with no guard, and decimal division by zero throws
        /// DivideByZeroException.
        /// </summary>
        public IList<SystemShiftSummary> CalculateShiftSummaries()
        {
            // Shift hours are the shift's share of points times the summed annual hours. With 100
            // points, 40 of them in Shift 1, and 8760 summed hours, shift1Percent is 0.4 and
            // shift1Hours is 3504.
            decimal shift1Percent = _shift1Summary.PointsCount / _totalPointsCount;
            decimal shift1Hours = shift1Percent * _annualHours;

            decimal shift2Percent = _shift2Summary.PointsCount / _totalPointsCount;
            decimal shift2Hours = shift2Percent * _annualHours;

            decimal shift3Percent = _shift3Summary.PointsCount / _totalPointsCount;
            decimal shift3Hours = shift3Percent * _annualHours;

            decimal shiftSaturdayPercent = _shiftSaturdaySummary.PointsCount / _totalPointsCount;
            decimal shiftSaturdayHours = shiftSaturdayPercent * _annualHours;

            decimal shiftSundayPercent = _shiftSundaySummary.PointsCount / _totalPointsCount;
            decimal shiftSundayHours = shiftSundayPercent * _annualHours;

            // Required flow is averaged over every point in the shift. An empty shift yields 0
            // instead of dividing by zero.
            decimal shift1AvgRequiredFlow = _shift1Summary.PointsCount > 0
                ? _shift1Summary.SummedRequiredFlow / _shift1Summary.PointsCount
                : 0;

            decimal shift2AvgRequiredFlow = _shift2Summary.PointsCount > 0
                ? _shift2Summary.SummedRequiredFlow / _shift2Summary.PointsCount
                : 0;

            decimal shift3AvgRequiredFlow = _shift3Summary.PointsCount > 0
                ? _shift3Summary.SummedRequiredFlow / _shift3Summary.PointsCount
                : 0;

            decimal shiftSaturdayAvgRequiredFlow = _shiftSaturdaySummary.PointsCount > 0
                ? _shiftSaturdaySummary.SummedRequiredFlow / _shiftSaturdaySummary.PointsCount
                : 0;

            decimal shiftSundayAvgRequiredFlow = _shiftSundaySummary.PointsCount > 0
                ? _shiftSundaySummary.SummedRequiredFlow / _shiftSundaySummary.PointsCount
                : 0;

            // Rows are collected as the audit-data type and converted to SystemShiftSummary only
            // at the end.
            var summaries = new List<AuditDataSystemShiftSummary>();

            // Only compressors with IsOn get rows, and every per-compressor array in the buckets
            // is read at compressor.Index.
            foreach (var compressor in _system.Compressors.Where(x => x.IsOn))
            {
                // Distributed flow and rating are averaged over RunningPointsCount, the points in
                // which this compressor ran. For example, 600 summed acfm over 3 running points
                // gives 200.
                decimal shift1AvgDistributedFlow = _shift1Summary.RunningPointsCount[compressor.Index] > 0
                    ? _shift1Summary.SummedCompressorDistributedFlow[compressor.Index] / _shift1Summary.RunningPointsCount[compressor.Index]
                    : 0;

                // Power, by contrast, is divided by all points in the shift, not just the running
                // ones.
                decimal shift1AvgPower = _shift1Summary.PointsCount > 0
                    ? _shift1Summary.SummedCompressorPower[compressor.Index] / _shift1Summary.PointsCount
                    : 0;

                decimal shift1AvgRating = _shift1Summary.RunningPointsCount[compressor.Index] > 0
                    ? _shift1Summary.SummedCompressorRatedFlow[compressor.Index] / _shift1Summary.RunningPointsCount[compressor.Index]
                    : 0;

                // Running percent is a fraction from 0 to 1: 30 running points out of 40 in the
                // shift gives 0.75. The cast makes the division decimal.
                decimal shift1RunningPercent = _shift1Summary.PointsCount > 0
                    ? (decimal)_shift1Summary.RunningPointsCount[compressor.Index] / _shift1Summary.PointsCount
                    : 0;

                //Shift 2
                decimal shift2AvgDistributedFlow = _shift2Summary.RunningPointsCount[compressor.Index] > 0
                    ? _shift2Summary.SummedCompressorDistributedFlow[compressor.Index] / _shift2Summary.RunningPointsCount[compressor.Index]
                    : 0;

                // Shifts 2 and 3 use the same denominators as Shift 1: all points for power,
                // running points for flow and rating.
                decimal shift2AvgPower = _shift2Summary.PointsCount > 0
                    ? _shift2Summary.SummedCompressorPower[compressor.Index] / _shift2Summary.PointsCount
                    : 0;

                decimal shift2AvgRating = _shift2Summary.RunningPointsCount[compressor.Index] > 0
                    ? _shift2Summary.SummedCompressorRatedFlow[compressor.Index] / _shift2Summary.RunningPointsCount[compressor.Index]
                    : 0;

                decimal shift2RunningPercent = _shift2Summary.PointsCount > 0
                    ? (decimal)_shift2Summary.RunningPointsCount[compressor.Index] / _shift2Summary.PointsCount
                    : 0;

                //Shift 3
                decimal shift3AvgDistributedFlow = _shift3Summary.RunningPointsCount[compressor.Index] > 0
                    ? _shift3Summary.SummedCompressorDistributedFlow[compressor.Index] / _shift3Summary.RunningPointsCount[compressor.Index]
                    : 0;

                decimal shift3AvgPower = _shift3Summary.PointsCount > 0
                    ? _shift3Summary.SummedCompressorPower[compressor.Index] / _shift3Summary.PointsCount
                    : 0;

                decimal shift3AvgRating = _shift3Summary.RunningPointsCount[compressor.Index] > 0
                    ? _shift3Summary.SummedCompressorRatedFlow[compressor.Index] / _shift3Summary.RunningPointsCount[compressor.Index]
                    : 0;

                decimal shift3RunningPercent = _shift3Summary.PointsCount > 0
                    ? (decimal)_shift3Summary.RunningPointsCount[compressor.Index] / _shift3Summary.PointsCount
                    : 0;

                //Shift Saturday
                decimal shiftSaturdayAvgDistributedFlow = _shiftSaturdaySummary.RunningPointsCount[compressor.Index] > 0
                    ? _shiftSaturdaySummary.SummedCompressorDistributedFlow[compressor.Index] / _shiftSaturdaySummary.RunningPointsCount[compressor.Index]
                    : 0;

                // For Saturday and Sunday the rating is computed before power. The constructor
                // still receives flow, power and rating in the same order as for the weekday
                // shifts.
                decimal shiftSaturdayAvgRating = _shiftSaturdaySummary.RunningPointsCount[compressor.Index] > 0
                    ? _shiftSaturdaySummary.SummedCompressorRatedFlow[compressor.Index] / _shiftSaturdaySummary.RunningPointsCount[compressor.Index]
                    : 0;

                decimal shiftSaturdayAvgPower = _shiftSaturdaySummary.PointsCount > 0
                    ? _shiftSaturdaySummary.SummedCompressorPower[compressor.Index] / _shiftSaturdaySummary.PointsCount
                    : 0;

                decimal shiftSaturdayRunningPercent = _shiftSaturdaySummary.PointsCount > 0
                    ? (decimal)_shiftSaturdaySummary.RunningPointsCount[compressor.Index] / _shiftSaturdaySummary.PointsCount
                    : 0;

                //Shift Sunday
                decimal shiftSundayAvgDistributedFlow = _shiftSundaySummary.RunningPointsCount[compressor.Index] > 0
                    ? _shiftSundaySummary.SummedCompressorDistributedFlow[compressor.Index] / _shiftSundaySummary.RunningPointsCount[compressor.Index]
                    : 0;

                decimal shiftSundayAvgRating = _shiftSundaySummary.RunningPointsCount[compressor.Index] > 0
                    ? _shiftSundaySummary.SummedCompressorRatedFlow[compressor.Index] / _shiftSundaySummary.RunningPointsCount[compressor.Index]
                    : 0;

                decimal shiftSundayAvgPower = _shiftSundaySummary.PointsCount > 0
                    ? _shiftSundaySummary.SummedCompressorPower[compressor.Index] / _shiftSundaySummary.PointsCount
                    : 0;

                // Like the others, an empty Sunday bucket yields 0 rather than a division by zero.
                decimal shiftSundayRunningPercent = _shiftSundaySummary.PointsCount > 0
                    ? (decimal)_shiftSundaySummary.RunningPointsCount[compressor.Index] / _shiftSundaySummary.PointsCount
                    : 0;

                //Shift 1
                var shift1 = new AuditDataSystemShiftSummary(
                    _projectId,
                    _system.Id,
                    0, //Shift 1
                    compressor.Index,
                    "Shift 1, M - F  7 AM - 3 PM",
                    compressor.Name,
                    shift1AvgDistributedFlow,
                    shift1AvgPower,
                    shift1AvgRating,
                    shift1Hours,
                    _system.Utility.BaseRate,
                    shift1AvgRequiredFlow,
                    shift1RunningPercent);

                //Shift 2
                var shift2 = new AuditDataSystemShiftSummary(
                    _projectId,
                    _system.Id,
                    1, //Shift 2
                    compressor.Index,
                    "Shift 2, M - F  3 PM - 11 PM",
                     compressor.Name,
                     shift2AvgDistributedFlow,
                     shift2AvgPower,
                     shift2AvgRating,
                     shift2Hours,
                     _system.Utility.BaseRate,
                     shift2AvgRequiredFlow,
                     shift2RunningPercent);

                //Shift 3
                var shift3 = new AuditDataSystemShiftSummary(
                    _projectId,
                    _system.Id,
                    2, //Shift 3
                    compressor.Index,
                    "Shift 3, M - F  11 PM - 7 AM",
                     compressor.Name,
                     shift3AvgDistributedFlow,
                     shift3AvgPower,
                     shift3AvgRating,
                     shift3Hours,
                     _system.Utility.BaseRate,
                     shift3AvgRequiredFlow,
                     shift3RunningPercent);

                // The third argument is the shift number, 0 through 4 in the order Shift 1, 2, 3,
                // Saturday, Sunday. Shift hours, average required flow and the utility base rate
                // are shift-level values, identical for every compressor in that shift.
                var shiftSaturday = new AuditDataSystemShiftSummary(
                    _projectId,
                    _system.Id,
                    3, //Shift Saturday
                    compressor.Index,
                    "Saturday, 11 PM to 11 PM",
                    compressor.Name,
                    shiftSaturdayAvgDistributedFlow,
                     shiftSaturdayAvgPower,
                     shiftSaturdayAvgRating,
                    shiftSaturdayHours,
                     _system.Utility.BaseRate,
                     shiftSaturdayAvgRequiredFlow,
                     shiftSaturdayRunningPercent);

                var shiftSunday = new AuditDataSystemShiftSummary(
                    _projectId,
                    _system.Id,
                    4, //Shift Sunday
                    compressor.Index,
                    "Sunday, 11 PM to 11PM",
                    compressor.Name,
                    shiftSundayAvgDistributedFlow,
                     shiftSundayAvgPower,
                     shiftSundayAvgRating,
                     shiftSundayHours,
                     _system.Utility.BaseRate,
                     shiftSundayAvgRequiredFlow,
                    shiftSundayRunningPercent);

                // Rows are appended per compressor in shift order, so the list is grouped by
                // compressor, not by shift.
                summaries.Add(shift1);
                summaries.Add(shift2);
                summaries.Add(shift3);
                summaries.Add(shiftSaturday);
                summaries.Add(shiftSunday);
            }

            // Each audit-data row is converted to a SystemShiftSummary, giving five entries per
            // compressor that is on.
            return summaries.Select(x => x.GetSystemShiftSummary()).ToList();
        }
    }
}
