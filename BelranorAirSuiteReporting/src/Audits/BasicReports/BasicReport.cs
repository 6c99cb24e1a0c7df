using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.BasicReports
{
    /// <summary>
    /// The "Basic Report" section: every part of the project's basic audit report.
    /// </summary>
    public class BasicReport : DataSourceReport
    {
        public BasicReport()
            : base("Basic Report", new Table(), typeof(BasicReportDataSource), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 1;
    }
}
