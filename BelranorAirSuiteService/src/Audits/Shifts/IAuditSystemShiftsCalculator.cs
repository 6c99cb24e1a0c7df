/*
 * Declares a calculation that builds the system shift list from a system summary and its points,
 * given the effective annual hours each point stands for.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public interface IAuditSystemShiftsCalculator
    {
        List<AuditSystemShift> CalculateShifts(AuditOutputSystemSummary summary, List<AuditOutputSystemPoint> systemPoints, decimal effectiveAnnualHoursPerPoint);
    }
}
