/*
 * Gathers every data set a systems comparison report needs for one entity id into a single object:
 * output systems, range performance summaries, life-cycle cost comparisons with their year count,
 * and range performance points. All four sources are filled through one shared data context, which
 * is disposed once they have all returned. SystemComparisonOutputShifts is not filled here and
 * stays null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.SystemRangeReports;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.ReportingSources
{
    [DataObject]
    public class SystemsReportDataSource
    {
        [DataObjectMethod(DataObjectMethodType.Select)]
        public SystemsReportDataSource Get(string entityId)
        {
            var context = new BelranorDataContext();

            // Each source is filled through its context overload, so all four share this context
            // instead of each opening its own.
            var systemDetails = new SystemComparisonOutputSystems();
            systemDetails.Get(entityId, context);

            var summaries = new SystemRangePerfomanceSummaries();
            summaries.Get(entityId, context);

            var costs = new LifeCycleCostComparisons();
            costs.Get(entityId, context);

            var rangePoints = new SystemRangePerformancePoints();
            rangePoints.Get(entityId, context);

            var data = new SystemsReportDataSource
            {
                SystemComparisonOutputSystems = systemDetails.Results,
                LifeCycleCostComparisons = costs.Results,
                LifeCycleYears = costs.LifeCycleYears,
                SystemRangePerfomanceSummaries = summaries.Results,
                SystemRangePerformancePoints = rangePoints.Results

            };

            // Runs only after every source's Get has returned, so no source reads through a
            // disposed context.
            context.Dispose();
            return data;
        }

        public int LifeCycleYears { get; set; }
        public IList<SystemComparisonOutputSystem> SystemComparisonOutputSystems { get; set; }
        public IList<SystemComparisonOutputShift> SystemComparisonOutputShifts { get; set; }
        public IList<LifeCycleCostComparison> LifeCycleCostComparisons { get; set; }
        public IList<SystemRangePerfomanceSummary> SystemRangePerfomanceSummaries { get; set; }
        public IList<SystemRangePerformancePoint> SystemRangePerformancePoints { get; set; }

    }
}
