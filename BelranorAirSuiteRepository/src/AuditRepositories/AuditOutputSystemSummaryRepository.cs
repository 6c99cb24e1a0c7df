/*
 * Keeps one system summary per project. SaveAsync inserts when no row has the ProjectId, otherwise
 * gives the incoming summary the stored Id and passes it to the base update, and
 * GetByProjectIdAsync reads the row untracked.
 */
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.AuditRepositories
{
    public class AuditOutputSystemSummaryRepository : BaseRepository<AuditOutputSystemSummary>, IAuditOutputSystemSummaryRepository
    {
        public AuditOutputSystemSummaryRepository(BelranorDataContext context) : base(context) { }

        public override async Task SaveAsync(AuditOutputSystemSummary summary)
        {
            if (summary is null)
            {
                throw new ArgumentNullException(nameof(summary));
            }
            var auditOutputSystemSummary = await Entities.FirstOrDefaultAsync(x => x.ProjectId == summary.ProjectId);
            if (auditOutputSystemSummary == null)
            {
                await this.InsertAsync(summary);
            }
            else
            {
                // Copying the stored Id makes the update target the existing row.
                summary.Id = auditOutputSystemSummary.Id;
                await this.UpdateAsync(summary);
            }
        }

        /// <summary>
        /// FirstAsync throws when the project has no summary, and AsNoTracking leaves the returned
        /// entity detached from the context.
        /// </summary>
        public async Task<AuditOutputSystemSummary> GetByProjectIdAsync(Guid projectId) => await ((BelranorDataContext)Context).AuditOutputSystemSummaries.AsNoTracking().FirstAsync(x => x.ProjectId == projectId);
    }
}
