using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.ReportingSources;
using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons
{
    /// <summary>
    /// Sub-report of the one-page system comparison report: each system's comparison output (flow,
    /// power, efficiency, costs, payback and savings).
    /// </summary>
    public class SystemComparisonDetailTable : DataSourceReport
    {
        public SystemComparisonDetailTable()
            : base("System Comparison Details", new Table(), typeof(SystemComparisonOutputSystems), "ProjectId")
        {
        }
    }
}
