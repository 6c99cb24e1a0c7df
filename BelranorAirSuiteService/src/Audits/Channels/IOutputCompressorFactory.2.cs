/*
 * Declares a stateful factory. The Set methods supply data files and compressors with annual
 * hours, site conditions and utility. BuildOutputChannelAsync takes only one audit compressor, so
 * those shared inputs are set before building.
 */
using Belranor.AirSuite.Core.AuditModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Audits.Channels
{
    public interface IOutputCompressorFactory
    {
        void SetDataFiles(IList<AuditDataFile> dataFiles, IList<AuditCompressor> airAuditCompressors, decimal annualHours);

        void SetSiteConditions(AuditSite siteConditions);

        void SetUtility(AuditUtility utility);

        Task<IAuditOutputChannel> BuildOutputChannelAsync(AuditCompressor auditCompressor);
    }
}
