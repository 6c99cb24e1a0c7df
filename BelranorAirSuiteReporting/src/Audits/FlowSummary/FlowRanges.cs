/*
 * Builds the flow summary rows for one project. Get reads the project's compressors and its system
 * summary, then turns each compressor's chunked ranges into rows. It adds one summed Total row per
 * sample number and appends Demand rows from the system running-average ranges. The rows are
 * sorted by sample number, kept in Results and also returned.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Reporting.Audits.CompressorSummary;
using Belranor.AirSuite.Reporting.Utility;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Audits.FlowSummary
{
    [DataObject]
    public class FlowRanges
    {
        /// <summary>
        /// Filled by Get; the one-page report reads this property after calling Get instead of
        /// using the return value.
        /// </summary>
        public IList<FlowRange> Results { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<FlowRange> Get(string projectId)
        {
            var context = new BelranorDataContext();
            return Get(projectId, context);
        }

        public IList<FlowRange> Get(string projectId, BelranorDataContext context)
        {
            var id = new Guid(projectId);
            var compressors = context.AuditCompressors.OrderBy(x => x.Index).Where(x => x.AirAuditId == id);
            // First throws when the project has no system summary, so any project passed here must
            // already have one.
            var systemSummary = context.AuditOutputSystemSummaries.First(x => x.ProjectId == id);

            var compressorRanges = new List<CompressorRange>();
            var rows = new List<FlowRange>();

            var chunker = new CompressorPointsChunker();

            foreach (var compressor in compressors)
            {
                var compressorPoints = chunker.GetCompressorRanges(compressor.Name, compressor.Id, id, systemSummary);
                compressorRanges.AddRange(compressorPoints);

                foreach(var compressorRange in compressorPoints)
                {
                    // The compressor index is shifted up by one, and 0 is used for the Total rows
                    // below.
                    var flowRange = new FlowRange(compressor.Index + 1, compressorRange.CompressorName, compressorRange.SampleNumber, compressorRange.SampleTime, compressorRange.MinFlow, compressorRange.MaxFlow);
                    rows.Add(flowRange);
                }
            }

            // Sums across all compressors at each sample number. For example, ranges 10–20 and 5–8
            // at sample 3 give a Total of 15–28, with the time taken from the first range in the
            // group.
            foreach(var sample in compressorRanges.GroupBy(x => x.SampleNumber))
            {
                // Add sum ranges

                rows.Add(new FlowRange(0, "Total", sample.Key, sample.First().SampleTime, sample.Sum(x => x.MinFlow), sample.Sum(x => x.MaxFlow)));
            }

            var systemChunker = new SystemPointsChunker();
            var systemRanges = systemChunker.GetSystemRanges(id, systemSummary, 10000);
            // Count() runs the compressor query a second time, and Demand rows take the count plus
            // one as their index.
            var additionalRows = GetSystemRanges(systemRanges, compressors.Count());

            rows.AddRange(additionalRows);
            
            // OrderBy is stable, so within one sample number the compressor rows come first, then
            // Total, then Demand.
            rows = rows.OrderBy(x => x.SampleNumber).ToList();

            this.Results = rows;
            return rows;
        }

        private List<FlowRange> GetSystemRanges(IList<SystemRange> ranges, int count)
        {
            var rows = new List<FlowRange>();
            foreach (var range in ranges)
            {
                var flowRange = new FlowRange(
                    count + 1,
                    "Demand",
                    range.SampleNumber,
                    range.SampleTime,
                    range.MinRunningAverageFlow,
                    range.MaxRunningAverageFlow);
                rows.Add(flowRange);
            }
            return rows;
        }
    }
}
