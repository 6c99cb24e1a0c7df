using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.FlowHistogram
{
    /// <summary>
    /// The "Flow Distribution Graph" section: the demand flow histogram bars.
    /// </summary>
    public class FlowDistributionGraph : DataSourceReport
    {
        public FlowDistributionGraph()
            : base("Flow Distribution", new Graph(), typeof(BasicReportDemandFlowHistogramBars), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 12;
    }
}
