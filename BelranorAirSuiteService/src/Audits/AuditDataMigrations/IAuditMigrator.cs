/*
 * Declares one synchronous, parameterless Start call that returns nothing for callers to check.
 */
using Belranor.AirSuite.Service.Services;
namespace Belranor.AirSuite.Service.Audits.AuditDataMigrations
{
    public interface IAuditMigrator
    {
        void Start();
    }
}
