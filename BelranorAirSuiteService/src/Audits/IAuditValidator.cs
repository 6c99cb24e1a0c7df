/*
 * Decides whether an air audit can be reported; AuditMigrator skips audits that fail this check.
 */
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Service.Audits
{
    public interface IAuditValidator
    {
        bool IsAuditValidForReporting(AirAudit audit);
    }
}
