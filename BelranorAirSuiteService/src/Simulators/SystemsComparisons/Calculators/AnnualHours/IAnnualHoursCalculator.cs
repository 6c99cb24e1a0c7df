/*
 * Gives annual hours either synchronously from one system shift or asynchronously from a project
 * Guid, an audit output system summary and a count of points.
 */
#region Usings

using System;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.AnnualHours
{
    public interface IAnnualHoursCalculator
    {
        decimal CalculateAnnualHours(SystemShift shift);
        Task<decimal> CalculateAnnualHoursAsync(Guid projectId, AuditOutputSystemSummary summary, int pointsCount);
    }
}
