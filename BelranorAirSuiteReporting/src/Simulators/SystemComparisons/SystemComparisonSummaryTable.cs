using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.SystemRangeReports;
using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons
{
    /// <summary>
    /// Sub-report of the one-page system comparison report: each system's range performance
    /// summary.
    /// </summary>
    public class SystemComparisonSummaryTable : DataSourceReport
    {
        public SystemComparisonSummaryTable()
            : base("System Comparison Summary", new Table(), typeof(SystemRangePerfomanceSummaries), "ProjectId")
        {
        }
    }
}
