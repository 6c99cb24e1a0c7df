using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.ReportingSources;
using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons
{
    /// <summary>
    /// Sub-report of the one-page system comparison report: the life-cycle cost bars of every
    /// system.
    /// </summary>
    public class LifeCycleCostComparisonGraph : DataSourceReport
    {
        public LifeCycleCostComparisonGraph()
            : base("Life Cycle Cost Comparison", new Graph(), typeof(LifeCycleCostComparisons), "ProjectId")
        {
        }
    }
}
