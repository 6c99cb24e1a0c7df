/*
 * Builds the full audit output for one air audit under projectPath. AuditMigrator disposes each
 * instance after one build.
 */
using System;
using Belranor.AirSuite.Core.AuditModels;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Audits
{
    public interface IAuditOutputFactory : IDisposable
    {
        Task<AuditOutput> BuildOutputAsync(AirAudit airAudit, string projectName, string customerName, string projectPath);
    }
}
