/*
 * Declares a disposable service that saves compressor summaries asynchronously. It saves either
 * one given summary or a list derived from an air audit, its output channels and the system
 * percent run time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;

namespace Belranor.AirSuite.Service.Audits.Summaries
{
    public interface IAuditOutputCompressorSummaryService : IDisposable
    {
        Task<AuditOutputCompressorSummary> SaveAsync(AuditOutputCompressorSummary entity);

        Task<List<AuditOutputCompressorSummary>> SaveAsync(AirAudit airAudit, List<IAuditOutputChannel> channels, decimal systemPercentRunTime);
    }
}
