/*
 * Standalone contract with no IRepository base that saves AuditOutputSystemData and reads one
 * record back by project id.
 */
using Belranor.AirSuite.Core.ReportingModels;
using System;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.AuditRepositories
{
    public interface IAuditOutputSystemDataRepository
    {
        Task SaveAsync(AuditOutputSystemData entity);
        Task<AuditOutputSystemData> GetAsync(Guid projectId);
    }
}
