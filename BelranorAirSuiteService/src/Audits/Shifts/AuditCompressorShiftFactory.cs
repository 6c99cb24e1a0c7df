/*
 * Builds one compressor's result for one shift from a shift summary. It derives an annual cost and
 * a loaded-flow fraction, then copies the identifiers, name, hours and run-time percent straight
 * into the new shift object.
 */
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public class AuditCompressorShiftFactory : IAuditCompressorShiftFactory
    {
        public AuditCompressorShift GetSystemShiftSummary(
            AuditDataCompressorShiftSummary summary,
            bool isUsingManualShifts,
            decimal systemRuntimePercent)
        {
            // Annual hours times base rate times average power, for example 2000 × 0.10 × 50 =
            // 10000.
            var shiftAnnualCost = summary.AnnualHours * summary.BaseRate * summary.AveragePower;
            // Fraction of rated flow delivered, for example 300 / 400 = 0.75; a zero rated flow
            // throws, as decimal division by zero does.
            var shiftPercentLoadedFlow = summary.AverageFlow / summary.RatedFlow;

            return new AuditCompressorShift(
                summary.ProjectId,
                summary.CompressorId,
                summary.ShiftIndex,
                summary.CompressorIndex,
                summary.ShiftName,
                summary.AnnualHours,
                shiftAnnualCost,
                shiftPercentLoadedFlow,
                summary.PercentRunTime);
        }
    }
}
