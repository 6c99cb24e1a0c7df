using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.OnePage
{
    /// <summary>
    /// The "One Page Audit Report" section: every part of the project's one-page audit report.
    /// </summary>
    public class OnePageAuditReport : DataSourceReport
    {
        public OnePageAuditReport()
            : base("One Page Audit Report", new Table(), typeof(OnePageReportDataSource), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 24;
    }
}
