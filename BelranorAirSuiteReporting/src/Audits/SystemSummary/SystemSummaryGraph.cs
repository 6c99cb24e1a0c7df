using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.SystemSummary
{
    /// <summary>
    /// The "System Summary Graph" section: the project's flow, power and pressure ranges.
    /// </summary>
    public class SystemSummaryGraph : DataSourceReport
    {
        public SystemSummaryGraph()
            : base("System Summary", new Graph(), typeof(SystemRanges), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 10;
    }
}
