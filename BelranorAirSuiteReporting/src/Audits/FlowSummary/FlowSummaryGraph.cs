using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.FlowSummary
{
    /// <summary>
    /// The "Flow Summary Graph" section: the project's flow ranges.
    /// </summary>
    public class FlowSummaryGraph : DataSourceReport
    {
        public FlowSummaryGraph()
            : base("Flow Summary", new Graph(), typeof(FlowRanges), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 13;
    }
}
