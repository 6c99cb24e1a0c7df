using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.ReportingModels;

namespace Belranor.AirSuite.Core.AppDataFiles
{
    /// <summary>
    /// The file of one audit compressor's points; its entity is the audit compressor.
    /// </summary>
    public class AuditCompressorPointsDataFile : IAppDataFile<IList<AuditOutputCompressorPoint>>
    {
        /// <summary>
        /// Names the file only, for reading it.
        /// </summary>
        public AuditCompressorPointsDataFile(Guid projectId, Guid compressorId)
            : this(projectId, compressorId, null)
        {
        }

        public AuditCompressorPointsDataFile(Guid projectId, Guid compressorId, IList<AuditOutputCompressorPoint> data)
        {
            ProjectId = projectId;
            EntityId = compressorId;
            Data = data;
        }

        public Guid ProjectId { get; }
        public Guid EntityId { get; }
        public string ProjectSubDirectory => "Audit Compressor Points";
        public IList<AuditOutputCompressorPoint> Data { get; }
    }
}
