/*
 * Declares a factory that turns one compressor shift summary into an audit compressor shift, given
 * whether manual shifts apply and the system runtime percent.
 */
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public interface IAuditCompressorShiftFactory
    {
        AuditCompressorShift GetSystemShiftSummary(AuditDataCompressorShiftSummary summary, bool isUsingManualShifts, decimal systemRuntimePercent);
    }
}
