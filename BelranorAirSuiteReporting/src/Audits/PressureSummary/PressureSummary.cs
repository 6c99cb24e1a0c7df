/*
 * Builds one flat, sorted list of pressure ranges for all compressors in a project, for use as a
 * data source. The one-argument Get creates its own data context and hands off to the overload.
 * That overload loads the project's compressors and its system summary, then asks a
 * CompressorPointsChunker for each compressor's ranges. It copies each range into a read-only
 * PressureRange, sorts the list by name and sample number, and both stores it in Results and
 * returns it.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Reporting.Audits.CompressorSummary;
using Belranor.AirSuite.Reporting.Utility;

namespace Belranor.AirSuite.Reporting.Audits.PressureSummary
{
    public class PressureRange
    {
        public PressureRange(string name, int sampleNumber, DateTime sampleTime, decimal minPressure, decimal maxPressure)
        {
            this.Name = name;
            this.SampleNumber = sampleNumber;
            this.SampleTime = sampleTime;
            this.MinPressure = minPressure;
            this.MaxPressure = maxPressure;
        }

        public string Name { get; }

        public int SampleNumber { get; }

        public DateTime SampleTime { get; }

        public decimal MinPressure { get; }

        public decimal MaxPressure { get; }
    }

    [DataObject]
    public class PressureRanges
    {
        public IList<PressureRange> Results { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public IList<PressureRange> Get(string projectId)
        {
            BelranorDataContext context = new BelranorDataContext();
            return Get(projectId, context);
        }
        public IList<PressureRange> Get(string projectId, BelranorDataContext context)
        {
            // Throws FormatException when projectId is not a valid GUID string, and
            // ArgumentNullException when it is null, before any query runs.
            Guid id = new Guid(projectId);
            IQueryable<AuditCompressor> compressors = context.AuditCompressors.Where(x => x.AirAuditId == id);
            // First throws InvalidOperationException when the project has no system summary row,
            // so one must exist before ranges can be built.
            AuditOutputSystemSummary system = context.AuditOutputSystemSummaries.First(x => x.ProjectId == id);

            List<CompressorRange> ranges = new List<CompressorRange>();
            List<PressureRange> pressureRanges = new List<PressureRange>();
            CompressorPointsChunker chunker = new CompressorPointsChunker();
            foreach(var c in compressors)
            {
                // Every compressor's ranges are worked out against the same system summary row
                // loaded above.
                IList<CompressorRange> temp = chunker.GetCompressorRanges(c.Name, c.Id, id, system);
                ranges.AddRange(temp);
                foreach(var r in temp)
                {
                    PressureRange pressureRange = new PressureRange(r.CompressorName, r.SampleNumber, r.SampleTime, r.MinPressure, r.MaxPressure);
                    pressureRanges.Add(pressureRange);
                }
            }
            // Example: entries A/3, B/1, A/1 come out as A/1, A/3, B/1; because OrderBy is stable,
            // entries with equal name and sample number keep their enumeration order.
            pressureRanges = pressureRanges.OrderBy(x => x.Name).ThenBy(x => x.SampleNumber).ToList();
            this.Results = pressureRanges;
            return pressureRanges;

        }
    }
}
