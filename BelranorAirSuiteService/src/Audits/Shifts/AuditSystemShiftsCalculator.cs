/*
 * Sorts a run of system samples into five fixed shift buckets and then averages each bucket. For
 * each point, the sample-time calculator turns its sample number into a timestamp using the
 * summary's log start and sample rate. The shift mapper classifies that timestamp, and the point's
 * absolute power and flow are added to the matching bucket. Once all points are placed, each
 * bucket computes its averages, and the five buckets are returned in a fixed order.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;

namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public class AuditSystemShiftsCalculator : IAuditSystemShiftsCalculator
    {
        private readonly IAuditSampleTimeCalculator _auditSampleTimeCalculator;
        private readonly IAuditShiftMapper _auditShiftMapper;

        public AuditSystemShiftsCalculator(
            IAuditSampleTimeCalculator auditSampleTimeCalculator,
            IAuditShiftMapper auditShiftMapper)
        {
            _auditSampleTimeCalculator = auditSampleTimeCalculator;
            _auditShiftMapper = auditShiftMapper;
        }

        public List<AuditSystemShift> CalculateShifts(
            AuditOutputSystemSummary summary,
            List<AuditOutputSystemPoint> systemPoints,
            decimal effectiveAnnualHoursPerPoint)
        {
            // Indices 1 to 5 and the names are fixed here, and every bucket gets the same annual
            // hours per point.
            var shift1 = new AuditSystemShift(summary.ProjectId, 1, "Shift 1", effectiveAnnualHoursPerPoint);
            var shift2 = new AuditSystemShift(summary.ProjectId, 2, "Shift 2", effectiveAnnualHoursPerPoint);
            var shift3 = new AuditSystemShift(summary.ProjectId, 3, "Shift 3", effectiveAnnualHoursPerPoint);
            var shiftSaturday = new AuditSystemShift(summary.ProjectId, 4, "Saturday", effectiveAnnualHoursPerPoint);
            var shiftSunday = new AuditSystemShift(summary.ProjectId, 5, "Sunday", effectiveAnnualHoursPerPoint);

            // An empty list still returns all five buckets, with no points added.
            foreach (var point in systemPoints)
            {
                var sampleTime = _auditSampleTimeCalculator.GetSampleTime(
                    summary.LogStartDate,
                    summary.SampleRate,
                    point.SampleNumber);
                var shift = _auditShiftMapper.GetSystemShiftPoint(sampleTime);
                var systemShiftPoint = new SystemShiftPoint(point.AbsolutePower, point.AbsoluteFlow);

                // Matching is by runtime type; any marker other than the four named ones goes to
                // Shift 3, the same default the mapper returns.
                if (shift is Shift1)
                {
                    shift1.AddPoint(systemShiftPoint);
                }
                else if (shift is Shift2)
                {
                    shift2.AddPoint(systemShiftPoint);
                }
                else if (shift is ShiftSaturday)
                {
                    shiftSaturday.AddPoint(systemShiftPoint);
                }
                else if (shift is ShiftSunday)
                {
                    shiftSunday.AddPoint(systemShiftPoint);
                }
                else
                {
                    shift3.AddPoint(systemShiftPoint);
                }
            }

            // Order is Shift 1, Shift 2, Shift 3, Saturday, Sunday, which matches the indices 1 to
            // 5 given above.
            var updatedShifts = new List<AuditSystemShift> { shift1, shift2, shift3, shiftSaturday, shiftSunday };
            foreach (var eachShift in updatedShifts)
            {
                // Averages are computed only after every point is added, so each bucket sees its
                // full set.
                eachShift.CalculateAverages();
            }

            return updatedShifts;
        }
    }
}
