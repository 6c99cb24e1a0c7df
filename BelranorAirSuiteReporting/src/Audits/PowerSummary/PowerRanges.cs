using Belranor.AirSuite.Reporting.Utility;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Audits.PowerSummary
{
    /// <summary>
    /// Report data source for the power chart, built like the pressure ranges from each audit
    /// compressor's chunked points.
    /// </summary>
    [DataObject]
    public class PowerRanges
    {
        public IList<PowerRange> Results { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<PowerRange> Get(string projectId)
        {
            var context = new BelranorDataContext();
            return Get(projectId, context);
        }

        /// <summary>
        /// Rows are ordered by compressor name, then sample number. First throws when the project
        /// has no system summary.
        /// </summary>
        public IList<PowerRange> Get(string projectId, BelranorDataContext context)
        {
            var id = new Guid(projectId);
            var compressors = context.AuditCompressors.Where(x => x.AirAuditId == id).ToList();
            var systemSummary = context.AuditOutputSystemSummaries.First(x => x.ProjectId == id);

            var chunker = new CompressorPointsChunker();
            var powerRanges = new List<PowerRange>();
            foreach (var compressor in compressors)
            {
                foreach (var range in chunker.GetCompressorRanges(compressor.Name, compressor.Id, id, systemSummary))
                    powerRanges.Add(new PowerRange(range.CompressorName, range.SampleNumber, range.SampleTime, range.MinPower, range.MaxPower));
            }

            powerRanges = powerRanges.OrderBy(x => x.Name).ThenBy(x => x.SampleNumber).ToList();
            Results = powerRanges;
            return powerRanges;
        }
    }
}
