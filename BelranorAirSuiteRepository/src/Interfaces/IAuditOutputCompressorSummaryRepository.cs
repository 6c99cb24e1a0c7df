/*
 * Contract for AuditOutputCompressorSummary storage that adds a delete keyed by project id.
 */
using Belranor.AirSuite.Core.ReportingModels;
using System;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IAuditOutputCompressorSummaryRepository : IRepository<AuditOutputCompressorSummary>
    {
        /// <summary>
        /// Has the same signature as the inherited IRepository SaveAsync, so one implicit
        /// implementation satisfies both.
        /// </summary>
        Task SaveAsync(AuditOutputCompressorSummary entity);

        Task DeleteAsync(Guid projectId);
    }
}
