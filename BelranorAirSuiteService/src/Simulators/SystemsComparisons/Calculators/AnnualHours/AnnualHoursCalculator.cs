/*
 * Produces annual operating hours either from a manual shift or from audit sample data. A shift
 * gives hours per shift × days per week × weeks per year. The audit path divides SampleRate by
 * 3600 and multiplies by the point count to get cacheSize, the hours covered by the points. It
 * then spreads the 168 × 52 = 8736 hours of a year across those points.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Repository.Interfaces;
using System;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.AnnualHours
{
    public class AnnualHoursCalculator : IAnnualHoursCalculator
    {
        private readonly IProjectRepository _projectRepository;

        public AnnualHoursCalculator(IProjectRepository projectRepository)
        {
            _projectRepository = projectRepository;
        }

        public decimal CalculateAnnualHours(SystemShift shift)
        {
            return shift.HoursPerShift * shift.DaysPerWeek * shift.WeeksPerYear;
        }

        public async Task<decimal> CalculateAnnualHoursAsync(Guid projectId, AuditOutputSystemSummary summary, int pointsCount)
        {
            var project = await _projectRepository.GetAsync(projectId);
            // When SampleRate is 0 or pointsCount is 0, cacheSize is 0 and the early return below
            // prevents a division by zero.
            var cacheSize = summary.SampleRate / 60m / 60m * pointsCount;
            if (cacheSize == decimal.Zero)
            {
                return default(decimal);
            }

            decimal annualHours;
            if (project.AirAudit.IsSufficientAuditData && !project.AirAudit.ShiftSet.IsShiftManualOverride)
            {
                // This simplifies to 8736 / pointsCount, the share of a year each point stands
                // for. Example: 1000 points gives 8.736 hours per point.
                annualHours = summary.SampleRate / 60m / 60m * 168 * 52 / cacheSize;
            }
            else
            {
                // Scales the full-year share by the project's AnnualHours / 8736. Example: 4368
                // annual hours with 1000 points gives 4.368.
                annualHours = summary.SampleRate / 60m / 60m * 168 * 52 *  project.AirAudit.AnnualHours / 8736m / cacheSize;
            }

            return annualHours;
        }
    }
}
