/*
 * Contract for building one output channel per audit compressor. Shared run settings must first be
 * supplied through the three setters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Units;

namespace Belranor.AirSuite.Service.Audits.Channels
{
    public interface IOutputCompressorFactory
    {
        /// <summary>
        /// annualHours is spread evenly over the sample points of the data files that these
        /// compressors use.
        /// </summary>
        void SetDataFiles(IList<AuditDataFile> dataFiles, IList<AuditCompressor> auditCompressors, decimal annualHours);

        void SetSiteConditions(AuditSite site);

        void SetUtility(AuditUtility utility);

        Task<IAuditOutputChannel> BuildOutputChannelAsync(AuditCompressor compressor);
    }
}
