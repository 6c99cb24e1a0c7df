/*
 * Reads a project's system audit points from its JSON data file and turns them into ranges of
 * flow, running-average flow, power and pressure. GetSystemRanges picks a path by size. With more
 * points than the increments count, the points are sorted and chunked, and each chunk is reduced
 * to min/max values. Otherwise each point becomes its own range. Both paths apply the same floors
 * and the same sample-time rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Reporting.Audits.Common;

namespace Belranor.AirSuite.Reporting.Utility
{
    public class SystemPointsChunker
    {
        public IList<SystemRange> GetSystemRanges(Guid projectId, AuditOutputSystemSummary systemSummary, int increments)
        {
            var dataReader = new DataFileReader<IList<AuditOutputSystemPoint>>();
            var dataFile = new AuditSystemPointsDataFile(projectId);

            var auditPoints = dataReader.ReadData(dataFile);
            return GetSystemRanges(systemSummary, auditPoints, increments);
        }

        private List<SystemRange> GetSystemRanges(AuditOutputSystemSummary systemSummary, IList<AuditOutputSystemPoint> points, int increments)
        {
            // A count equal to increments still takes the per-point path; only strictly more
            // points are chunked.
            if (points.Count > increments)
            {
                return GetRangesWithChunking(systemSummary, points, increments);
            }
            else
            {
                return GetRangesWithoutChunking(systemSummary, points);
            }

        }

        /// <summary>
        /// Increments arrives as decimal, so the division keeps its fraction before rounding: 2,500
        /// points over 1,000 give 2.5, which rounds half to even to 2. This path is reached only
        /// with more points than increments, so the quotient exceeds 1 and the value given to
        /// ChunkBy is at least 1.
        /// </summary>
        private static List<SystemRange> GetRangesWithChunking(AuditOutputSystemSummary systemSummary, IList<AuditOutputSystemPoint> points, decimal increments)
        {
            var chunks = (int)Math.Round(points.Count / increments, 0);

            var chunkedData = points.OrderBy(x => x.SampleNumber).ToList().ChunkBy(chunks);

            var ranges = new List<SystemRange>();

            foreach (var chunk in chunkedData)
            {
                var airflowMin = chunk.Min(x => x.AbsoluteFlow);
                var airflowMax = chunk.Max(x => x.AbsoluteFlow);

                // Maximums are floored at 0.25 and the running-average minimum at 0.1. Other
                // minimums keep their read values, so a chunk of zero power gives 0 to 0.25.
                airflowMax = Math.Max(airflowMax, 0.25m);

                var averageFlowMin = chunk.Min(x => x.RunningAverageFlow);
                averageFlowMin = Math.Max(averageFlowMin, .1m);

                var averageFlowMax = chunk.Max(x => x.RunningAverageFlow);

                averageFlowMax = Math.Max(averageFlowMax, 0.25m);

                var powerMin = chunk.Min(x => x.AbsolutePower);
                var powerMax = chunk.Max(x => x.AbsolutePower);

                powerMax = Math.Max(powerMax, 0.25m);

                var pressureMin = chunk.Min(x => x.AveragePressure);
                var pressureMax = chunk.Max(x => x.AveragePressure);

                pressureMax = Math.Max(pressureMax, 0.25m);

                var sampleNumber = chunk.First().SampleNumber;

                // The first sorted sample dates the range: sample 300 at a SampleRate of 5 lands
                // 1,500 seconds after LogStartDate.
                var sampleTime = systemSummary.LogStartDate.AddSeconds(sampleNumber * systemSummary.SampleRate);

                var range = new SystemRange(systemSummary.ProjectId, sampleNumber, sampleTime, powerMin, powerMax, pressureMin, pressureMax, airflowMin, airflowMax, averageFlowMin, averageFlowMax);

                ranges.Add(range);
            }

            return ranges;
        }

        /// <summary>
        /// Points keep their file order with no sort. Each point yields a range whose min and max
        /// are equal apart from the floors of the chunked path, so a flow of 0 becomes 0 to 0.25.
        /// </summary>
        private List<SystemRange> GetRangesWithoutChunking(AuditOutputSystemSummary systemSummary, IList<AuditOutputSystemPoint> points)
        {
           

            var ranges = new List<SystemRange>();

            foreach (var point in points)
            {
                var airflowMin = point.AbsoluteFlow;
                var airflowMax = point.AbsoluteFlow;
                airflowMax = Math.Max(airflowMax, 0.25m);

                var averageFlowMin = point.RunningAverageFlow;
                averageFlowMin = Math.Max(averageFlowMin, .1m);

                var averageFlowMax = point.RunningAverageFlow;
                averageFlowMax = Math.Max(averageFlowMax, 0.25m);

                var powerMin = point.AbsolutePower;
                var powerMax = point.AbsolutePower;

                powerMax = Math.Max(powerMax, 0.25m);

                var pressureMin = point.AveragePressure;
                var pressureMax = point.AveragePressure;

                pressureMax = Math.Max(pressureMax, 0.25m);

                var sampleNumber = point.SampleNumber;

                var sampleTime = systemSummary.LogStartDate.AddSeconds(sampleNumber * systemSummary.SampleRate);

                var range = new SystemRange(systemSummary.ProjectId, sampleNumber, sampleTime, powerMin, powerMax, pressureMin, pressureMax, airflowMin, airflowMax, averageFlowMin, averageFlowMax);

                ranges.Add(range);
            }

            return ranges;
        }
    }
}
