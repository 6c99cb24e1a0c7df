/*
 * Declares a disposable service that saves one system summary asynchronously and returns a
 * summary.
 */
using System;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.ReportingModels;

namespace Belranor.AirSuite.Service.Audits.Summaries
{
    public interface IAuditOutputSystemSummaryService : IDisposable
    {
        Task<AuditOutputSystemSummary> SaveAsync(AuditOutputSystemSummary entity);
    }
}
