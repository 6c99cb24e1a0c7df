using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.SystemSummary
{
    /// <summary>
    /// The "Daily System Summary Graph" section: the project's flow, power and pressure ranges
    /// over the audit's days, from the system summary's data source.
    /// </summary>
    public class DailySystemSummaryGraph : DataSourceReport
    {
        public DailySystemSummaryGraph()
            : base("Daily System Summary", new Graph(), typeof(SystemRanges), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 17;
    }
}
