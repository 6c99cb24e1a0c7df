/*
 * Contract for AuditOutputSystemSummary storage that adds a single-record lookup by project id;
 * IUnitOfWork exposes it as AuditOutputSystemSummaries.
 */
using System;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.ReportingModels;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IAuditOutputSystemSummaryRepository : IRepository<AuditOutputSystemSummary>
    {
        Task<AuditOutputSystemSummary> GetByProjectIdAsync(Guid projectId);
    }
}
