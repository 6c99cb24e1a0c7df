using Belranor.AirSuite.Reporting.Utility;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Audits.CompressorSummary
{
    /// <summary>
    /// Report data source with every audit compressor's chart ranges, compressor by compressor in
    /// Index order, each in sample order.
    /// </summary>
    [DataObject]
    public class CompressorRanges
    {
        public IList<CompressorRange> Results { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<CompressorRange> Get(string projectId)
        {
            var context = new BelranorDataContext();
            return Get(projectId, context);
        }

        /// <summary>
        /// projectId must be a GUID string. First throws when the project has no system summary.
        /// </summary>
        public IList<CompressorRange> Get(string projectId, BelranorDataContext context)
        {
            var id = new Guid(projectId);
            // ToList ends the query before the chunker reads the compressors' data files.
            var compressors = context.AuditCompressors.Where(x => x.AirAuditId == id).OrderBy(x => x.Index).ToList();
            var systemSummary = context.AuditOutputSystemSummaries.First(x => x.ProjectId == id);

            var chunker = new CompressorPointsChunker();
            var ranges = new List<CompressorRange>();
            foreach (var compressor in compressors)
                ranges.AddRange(chunker.GetCompressorRanges(compressor.Name, compressor.Id, id, systemSummary));

            Results = ranges;
            return ranges;
        }
    }
}
