/*
 * Reads one compressor's audit points from its JSON data file for a project. It reduces them to
 * per-chunk min/max ranges of flow, power and pressure, each stamped with a sample number and
 * clock time. GetCompressorRanges does the file read, and GetSystemRanges does the reduction after
 * sorting by SampleNumber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Reporting.Audits.Common;
using Belranor.AirSuite.Reporting.Audits.CompressorSummary;

namespace Belranor.AirSuite.Reporting.Utility
{
    public class CompressorPointsChunker
    {
        public IList<CompressorRange> GetCompressorRanges(string compressorName, Guid compressorId, Guid projectId, AuditOutputSystemSummary systemSummary)
        {
            var dataReader = new DataFileReader<IList<AuditOutputCompressorPoint>>();
            var dataFile = new AuditCompressorPointsDataFile(projectId, compressorId);

            var auditPoints = dataReader.ReadData(dataFile);

            return GetSystemRanges(compressorName, systemSummary, auditPoints);
        }

        private List<CompressorRange> GetSystemRanges(string compressorName, AuditOutputSystemSummary systemSummary, IList<AuditOutputCompressorPoint> points)
        {
            //intervals of 1000ths
            var chunks = (int)Math.Round(points.Count / 1000m, 0);
          
            // The value passed to ChunkBy is the point count over 1000, rounded half to even:
            // 25,400 points give 25, 1,500 give 2, and 500 or fewer give 0.
            var chunkedData = points.OrderBy(x => x.SampleNumber).ToList().ChunkBy(chunks);

            var ranges = new List<CompressorRange>();

            foreach (var chunk in chunkedData)
            {
                var flowMin = chunk.Min(x => x.Scfm);
                var flowMax = chunk.Max(x => x.Scfm);

                // Maximums are raised to at least 0.25, while minimums are kept as read, so an
                // all-zero chunk yields a 0 to 0.25 band.
                flowMax = Math.Max(flowMax, 0.25m);


                var powerMin = chunk.Min(x => x.PackageKilowatts);
                var powerMax = chunk.Max(x => x.PackageKilowatts);

                powerMax = Math.Max(powerMax, 0.25m);


                var pressureMin = chunk.Min(x => x.Pressure);
                var pressureMax = chunk.Max(x => x.Pressure);

                pressureMax = Math.Max(pressureMax, 0.25m);

                var sampleNumber = chunk.First().SampleNumber;

                // The chunk's first sample, after sorting, sets its time: sample 120 at a
                // SampleRate of 2 lands 240 seconds after LogStartDate.
                var sampleTime = systemSummary.LogStartDate.AddSeconds(sampleNumber * systemSummary.SampleRate);

                var range = new CompressorRange(compressorName,sampleNumber, sampleTime, powerMin, powerMax, pressureMin, pressureMax, flowMin, flowMax);

                ranges.Add(range);
            }

            return ranges;
        }
    }
}
