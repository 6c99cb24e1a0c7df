/*
 * Sorts one compressor's timed flow and power samples into five shift accumulators and turns them
 * into per-shift summaries. Initialize stores the compressor, the utility and the annual hours per
 * sample, and creates fresh accumulators. The two update methods ask the shift mapper which shift
 * a sample time belongs to, then pass the reading, or an off reading, to that shift's accumulator.
 * CalculateShiftSummaries reads the counts and sums, derives running hours, average flow and power
 * and run fraction per shift, and returns five summaries in shift order. Initialize must run
 * first, since until then the accumulators are null and any other call throws
 * NullReferenceException.
 */
using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Service.Audits.Compressors;

namespace Belranor.AirSuite.Service.Audits.Shifts
{
    /// <summary>
    /// Collects one compressor's samples into the five shifts and produces a summary for each. It
    /// keeps state between calls, so one instance should handle one compressor at a time.
    /// </summary>
    public class AuditCompressorShiftSummaryService : IAuditCompressorShiftSummaryService
    {
        /// <summary>
        /// Decides which shift a sample time falls in; it is set once in the constructor and kept
        /// for the life of the instance.
        /// </summary>
        private readonly IAuditShiftMapper _shiftMapper;
        /// <summary>
        /// Compressor and utility are read only in CalculateShiftSummaries, for the identifying
        /// fields and base rate placed in each summary; accumulation never touches them.
        /// </summary>
        private NonCentrifugalCompressor _compressor;
        /// <summary>
        /// One accumulator per shift; GetShiftSummary returns one of these instances, so update
        /// calls change them in place.
        /// </summary>
        private AuditCumulativeShiftSummary _shift1Summary;
        private AuditCumulativeShiftSummary _shift2Summary;
        private AuditCumulativeShiftSummary _shift3Summary;
        private AuditCumulativeShiftSummary _shiftSaturdaySummary;
        private AuditCumulativeShiftSummary _shiftSundaySummary;
        private AuditUtility _utility;
        /// <summary>
        /// Multiplier that turns a count of running samples into annual running hours; a zero value
        /// makes every running-hours figure zero.
        /// </summary>
        private decimal _effectiveAnnualHoursPerSample;

        /// <summary>
        /// The mapper is the only constructor argument; all other state stays unset until
        /// Initialize runs.
        /// </summary>
        public AuditCompressorShiftSummaryService(IAuditShiftMapper shiftMapper)
        {
            _shiftMapper = shiftMapper;
        }

        /// <inheritdoc />
        public void Initialize(NonCentrifugalCompressor compressor, AuditUtility utility, decimal effectiveAnnualHoursPerSample)
        {
            // The arguments are stored without null checks, so a null compressor or utility fails
            // only later, when CalculateShiftSummaries reads it.
            _compressor = compressor;
            _utility = utility;
            _effectiveAnnualHoursPerSample = effectiveAnnualHoursPerSample;
            // New accumulators on every call reset all counts and sums, so a repeat call starts
            // over and discards any samples added before it.
            _shift1Summary = new AuditCumulativeShiftSummary();
            _shift2Summary = new AuditCumulativeShiftSummary();
            _shift3Summary = new AuditCumulativeShiftSummary();
            _shiftSaturdaySummary = new AuditCumulativeShiftSummary();
            _shiftSundaySummary = new AuditCumulativeShiftSummary();
        }

        /// <inheritdoc />
        public void UpdateCumulativeValues(DateTime sampleTime, decimal acfm, decimal power)
        {
            // The sample goes only to the shift its timestamp maps to, and acfm and power are
            // passed to that accumulator unchanged.
            var shiftSummary = GetShiftSummary(sampleTime);
            shiftSummary.UpdateCumulativeValues(acfm, power);
        }

        /// <inheritdoc />
        public void UpdateCumulativeValuesWithOffPoint(DateTime sampleTime)
        {
            // Routed by time the same way as a running sample, but no flow or power values are
            // passed; what gets recorded is left to the accumulator.
            var shiftSummary = GetShiftSummary(sampleTime);
            shiftSummary.UpdateCumulativeValuesWithOffPoint();
        }

        /// <summary>
        /// The checks are type tests, so a subclass of a shift type matches the first check it
        /// passes, and the order of the checks matters.
        /// </summary>
        private AuditCumulativeShiftSummary GetShiftSummary(DateTime sampleTime)
        {
            // The mapper is asked on every sample, so the shift depends wholly on its rules; a
            // null result fails every type test and reaches the exception below.
            var systemShift = _shiftMapper.GetSystemShiftPoint(sampleTime);
            if (systemShift is Shift1)
            {
                return _shift1Summary;
            }

            if (systemShift is Shift2)
            {
                return _shift2Summary;
            }

            if (systemShift is Shift3)
            {
                return _shift3Summary;
            }

            if (systemShift is ShiftSaturday)
            {
                return _shiftSaturdaySummary;
            }

            if (systemShift is ShiftSunday)
            {
                return _shiftSundaySummary;
            }

            // Thrown when the mapper returns a shift type with no accumulator here. This differs
            // from the system calculator, which sends unknown shifts to Shift 3.
            throw new NotImplementedException("Unknown shift.");
        }

        /// <inheritdoc />
        public IList<AuditDataCompressorShiftSummary> CalculateShiftSummaries()
        {
            // Running hours are running samples times annual hours per sample. For example 100
            // samples x 0.5 h gives 50 h.
            var shift1RunningHours = _shift1Summary.RunningPointsCount * _effectiveAnnualHoursPerSample;
            var shift2RunningHours = _shift2Summary.RunningPointsCount * _effectiveAnnualHoursPerSample;
            var shift3RunningHours = _shift3Summary.RunningPointsCount * _effectiveAnnualHoursPerSample;
            var shiftSaturdayRunningHours = _shiftSaturdaySummary.RunningPointsCount * _effectiveAnnualHoursPerSample;
            var shiftSundayRunningHours = _shiftSundaySummary.RunningPointsCount * _effectiveAnnualHoursPerSample;
            // Created here but filled only after all five summaries have been built, at the end of
            // the method.
            var results = new List<AuditDataCompressorShiftSummary>();
            // Averages divide by running points only, and each falls back to zero when the shift
            // had no running points.
            var shift1AverageFlow = _shift1Summary.RunningPointsCount > 0
                ? _shift1Summary.SummedCompressorFlow / _shift1Summary.RunningPointsCount
                : 0.00m;
            // Example: summed power 900 over 30 running points gives 30, a mean over running
            // samples only, so off points do not pull it down.
            var shift1AveragePower = _shift1Summary.RunningPointsCount > 0
                ? _shift1Summary.SummedCompressorPower / _shift1Summary.RunningPointsCount
                : 0.00m;
            // Run percent is a fraction of all points in the shift, for example 30 of 120 gives
            // 0.25. The guard on running points also keeps PointsCount non-zero here.
            var shift1PercentRunTime = _shift1Summary.RunningPointsCount > 0
                ? Convert.ToDecimal(_shift1Summary.RunningPointsCount) / Convert.ToDecimal(_shift1Summary.PointsCount)
                : 0.00m;
            // Shift 2, Shift 3, Saturday and Sunday repeat the same three formulas on their own
            // accumulators, so a change to one formula must be made in all five places.
            var shift2AverageFlow = _shift2Summary.RunningPointsCount > 0
                ? _shift2Summary.SummedCompressorFlow / _shift2Summary.RunningPointsCount
                : 0.00m;
            var shift2AveragePower = _shift2Summary.RunningPointsCount > 0
                ? _shift2Summary.SummedCompressorPower / _shift2Summary.RunningPointsCount
                : 0.00m;
            var shift2PercentRunTime = _shift2Summary.RunningPointsCount > 0
                ? Convert.ToDecimal(_shift2Summary.RunningPointsCount) / Convert.ToDecimal(_shift2Summary.PointsCount)
                : 0.00m;
            var shift3AverageFlow = _shift3Summary.RunningPointsCount > 0
                ? _shift3Summary.SummedCompressorFlow / _shift3Summary.RunningPointsCount
                : 0.00m;
            var shift3AveragePower = _shift3Summary.RunningPointsCount > 0
                ? _shift3Summary.SummedCompressorPower / _shift3Summary.RunningPointsCount
                : 0.00m;
            var shift3PercentRunTime = _shift3Summary.RunningPointsCount > 0
                ? Convert.ToDecimal(_shift3Summary.RunningPointsCount) / Convert.ToDecimal(_shift3Summary.PointsCount)
                : 0.00m;
            var shiftSaturdayAverageFlow = _shiftSaturdaySummary.RunningPointsCount > 0
                ? _shiftSaturdaySummary.SummedCompressorFlow / _shiftSaturdaySummary.RunningPointsCount
                : 0.00m;
            var shiftSaturdayAveragePower = _shiftSaturdaySummary.RunningPointsCount > 0
                ? _shiftSaturdaySummary.SummedCompressorPower / _shiftSaturdaySummary.RunningPointsCount
                : 0.00m;
            var shiftSaturdayPercentRunTime = _shiftSaturdaySummary.RunningPointsCount > 0
                ? Convert.ToDecimal(_shiftSaturdaySummary.RunningPointsCount) / Convert.ToDecimal(_shiftSaturdaySummary.PointsCount)
                : 0.00m;
            var shiftSundayAverageFlow = _shiftSundaySummary.RunningPointsCount > 0
                ? _shiftSundaySummary.SummedCompressorFlow / _shiftSundaySummary.RunningPointsCount
                : 0.00m;
            var shiftSundayAveragePower = _shiftSundaySummary.RunningPointsCount > 0
                ? _shiftSundaySummary.SummedCompressorPower / _shiftSundaySummary.RunningPointsCount
                : 0.00m;
            var shiftSundayPercentRunTime = _shiftSundaySummary.RunningPointsCount > 0
                ? Convert.ToDecimal(_shiftSundaySummary.RunningPointsCount) / Convert.ToDecimal(_shiftSundaySummary.PointsCount)
                : 0.00m;
            // The shift names are display labels. The actual time boundaries come from the shift
            // mapper.
            var shift1 = new AuditDataCompressorShiftSummary(
                _compressor.ProjectId,
                _compressor.Id,
                1,
                _compressor.Index,
                "Shift 1, M - F  7 AM - 3 PM",
                _compressor.Name,
                shift1AverageFlow,
                shift1AveragePower,
                _compressor.RatedFullLoadCapacity,
                shift1RunningHours,
                _utility.BaseRate,
                shift1PercentRunTime);
            // Every summary reuses the same compressor fields, rated capacity and utility base
            // rate; only the shift number, the label and the computed values differ.
            var shift2 = new AuditDataCompressorShiftSummary(
                _compressor.ProjectId,
                _compressor.Id,
                2,
                _compressor.Index,
                "Shift 2, M - F  3 PM - 11 PM",
                _compressor.Name,
                shift2AverageFlow,
                shift2AveragePower,
                _compressor.RatedFullLoadCapacity,
                shift2RunningHours,
                _utility.BaseRate,
                shift2PercentRunTime);
            var shift3 = new AuditDataCompressorShiftSummary(
                _compressor.ProjectId,
                _compressor.Id,
                3,
                _compressor.Index,
                "Shift 3, M - F  11 PM - 7 AM",
                _compressor.Name,
                shift3AverageFlow,
                shift3AveragePower,
                _compressor.RatedFullLoadCapacity,
                shift3RunningHours,
                _utility.BaseRate,
                shift3PercentRunTime);
            // Shift number 4 marks Saturday and 5 marks Sunday, continuing after the three weekday
            // shifts.
            var shiftSaturday = new AuditDataCompressorShiftSummary(
                _compressor.ProjectId,
                _compressor.Id,
                4,
                _compressor.Index,
                "Saturday, 11 PM to 11 PM",
                _compressor.Name,
                shiftSaturdayAverageFlow,
                shiftSaturdayAveragePower,
                _compressor.RatedFullLoadCapacity,
                shiftSaturdayRunningHours,
                _utility.BaseRate,
                shiftSaturdayPercentRunTime);
            var shiftSunday = new AuditDataCompressorShiftSummary(
                _compressor.ProjectId,
                _compressor.Id,
                5,
                _compressor.Index,
                "Sunday, 11 PM to 11PM",
                _compressor.Name,
                shiftSundayAverageFlow,
                shiftSundayAveragePower,
                _compressor.RatedFullLoadCapacity,
                shiftSundayRunningHours,
                _utility.BaseRate,
                shiftSundayPercentRunTime);
            // Results keep the shift order 1, 2, 3, Saturday, Sunday, matching the shift numbers.
            results.Add(shift1);
            results.Add(shift2);
            results.Add(shift3);
            results.Add(shiftSaturday);
            results.Add(shiftSunday);

            // The accumulators are not cleared here, so later updates keep adding to the same
            // totals, and a second call without new samples gives the same values.
            return results;
        }
    }
}
