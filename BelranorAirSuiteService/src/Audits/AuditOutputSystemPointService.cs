/*
 * Stores a project's system points and rebuilds its histograms from them. SaveAsync writes every
 * point to the project's data file, deletes the project's existing histogram bars, then saves
 * pressure bars and flow bars in that order through the unit of work. The flow histogram uses ten
 * bins starting at zero, sized from a step table on the maximum running average flow. The pressure
 * histogram spans whole units between the lowest and highest average pressure. Dispose passes
 * disposal on to the unit of work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.AppDataFiles;

namespace Belranor.AirSuite.Service.Audits
{
    public class AuditOutputSystemPointService : IAuditOutputSystemPointService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IAppDataFileService<IList<AuditOutputSystemPoint>>
            _appSystemDataFileService;

        public AuditOutputSystemPointService(IUnitOfWork unitOfWork, IAppDataFileService<IList<AuditOutputSystemPoint>>
            appSystemDataFileService)
        {
            _unitOfWork = unitOfWork;
            _appSystemDataFileService = appSystemDataFileService;
        }

        public async Task SaveAsync(IList<AuditOutputSystemPoint> points,
            Guid projectId, int sampleRate, DateTime logStart)
        {
            // An empty list returns before anything is written or deleted, so the project's
            // earlier data file and bars stay as they were; the Max and Min calls further down
            // also need at least one point.
            if (!points.Any())
            {
                return;
            }

            SaveRanges(points, projectId);

            // Deleting first means the rebuilt pressure and flow bars replace the earlier set
            // rather than adding to it.
            await _unitOfWork.HistogramBars.DeleteByProjectIdAsync(projectId);
            await SavePressureHistogramAsync(points, projectId);
            await SaveFlowHistogramAsync(points, projectId);
        }

        private void SaveRanges(IList<AuditOutputSystemPoint> points, Guid projectId)
        {
            SaveRangesNoChunking(points, projectId);
        }

        private void SaveRangesNoChunking(IList<AuditOutputSystemPoint> points,
            Guid projectId)
        {
            if (!points.Any())
            {
                return;
            }

            AuditSystemPointsDataFile dataFile =
                new AuditSystemPointsDataFile(projectId, points);
            _appSystemDataFileService.WriteData(dataFile);
        }

        private async Task SaveFlowHistogramAsync(IList<AuditOutputSystemPoint> points, Guid projectId)
        {
            var max = points.Max(x => x.RunningAverageFlow);
            decimal increment = CalculateIncrement(max);

            decimal lastMax = 0;
            var bars = new List<HistogramBar>();
            // There are always ten bins starting at zero, each one increment wide; with a maximum
            // of 350 the increment is 40 and the bins cover 0 to 400.
            for (int i = 0; i < 10; i++)
            {
                var bar = new HistogramBar(lastMax, lastMax + increment, projectId, 3);
                bars.Add(bar);
                lastMax = (decimal)bar.Maximum;
            }

            foreach (var point in points)
            {
                int barIndex = (int)System.Math.Floor(point.RunningAverageFlow / increment);
                // Values at or past the top edge go into the last bin; with a maximum of 10 and an
                // increment of 1, a flow of exactly 10 gives index 10 and is placed in bin 9.
                if (barIndex >= bars.Count)
                {
                    barIndex = bars.Count - 1;
                }

                var bar = bars[barIndex];
                bar.Points.Add(point.RunningAverageFlow);
            }

            // Bars are walked in ascending order, so each bar's cumulative value is the sum of its
            // own percentage and those of all lower bars.
            decimal cumulative = 0;
            foreach (var bar in bars)
            {
                bar.SetPercentage(points.Count);
                bar.Calculate();
                cumulative += bar.Percent;
                bar.SetCumulative(cumulative);
                await _unitOfWork.HistogramBars.SaveAsync(bar);
            }
        }

        /// <summary>
        /// Picks the bin width from a step table so that ten bins reach at least the given maximum;
        /// for example, 150 falls under 200 and gives 20. A value above 10000 throws
        /// ArgumentOutOfRangeException, which stops the flow histogram save.
        /// </summary>
        private decimal CalculateIncrement(decimal range)
        {
            if (range <= 10)
            {
                return 1;
            }

            if (range <= 20)
            {
                return 2;
            }

            if (range <= 40)
            {
                return 4;
            }

            if (range <= 100)
            {
                return 10;
            }

            if (range <= 200)
            {
                return 20;
            }

            if (range <= 400)
            {
                return 40;
            }

            if (range <= 500)
            {
                return 50;
            }

            if (range <= 1000)
            {
                return 100;
            }

            if (range <= 2000)
            {
                return 200;
            }

            if (range <= 4000)
            {
                return 400;
            }

            if (range <= 10000)
            {
                return 1000;
            }

            throw new ArgumentOutOfRangeException(nameof(range));
        }

        private async Task SavePressureHistogramAsync(IList<AuditOutputSystemPoint> points, Guid projectId)
        {
            // The bounds are widened to whole numbers, and the width is the range over twenty
            // rounded up, with a minimum of 1. For pressures 88.7 to 105.3 the bounds are 88 and
            // 106, the range is 18 and the width is 1, giving 18 bars.
            decimal maxPressure = System.Math.Ceiling(points.Max(x => x.AveragePressure));
            decimal minPressure = System.Math.Floor(points.Min(x => x.AveragePressure));
            decimal range = maxPressure - minPressure;
            decimal increment = System.Math.Max(System.Math.Ceiling(range / 20), 1);
            // When the range is zero, as when every pressure is the same whole number, the count
            // is raised to one so that a single bar still holds all points.
            decimal iterations = System.Math.Max(range / increment, 1);

            decimal lastMax = minPressure;
            var bars = new List<HistogramBar>();
            for (int i = 0; i < iterations; i++)
            {
                var bar = new HistogramBar(lastMax,
                    lastMax + increment, projectId, 17);
                bars.Add(bar);
                lastMax = (decimal)bar.Maximum;
            }

            foreach (var point in points)
            {
                int barIndex = (int)System.Math.Floor(
                    (point.AveragePressure - minPressure) / increment);
                // A pressure sitting exactly on the rounded-up top bound lands one bar past the
                // end; with the bounds above, 106 gives index 18 and is clamped into bar 17.
                if (barIndex >= bars.Count)
                {
                    barIndex = bars.Count - 1;
                }

                bars[barIndex].Points.Add(point.AveragePressure);
            }

            // Unlike flow bars, pressure bars get only a percentage, with no Calculate call and no
            // cumulative value, before saving.
            foreach (var bar in bars)
            {
                bar.SetPercentage(points.Count);
                await _unitOfWork.HistogramBars.SaveAsync(bar);
            }
        }

        public void Dispose()
        {
            _unitOfWork?.Dispose();
        }
    }
}
