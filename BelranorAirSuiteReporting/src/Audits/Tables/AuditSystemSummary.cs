using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.Tables
{
    /// <summary>
    /// The "Audit System Summary Table" section: the project's system performance summary.
    /// </summary>
    public class AuditSystemSummary : DataSourceReport
    {
        public AuditSystemSummary()
            : base("Audit System Summary", new Table(), typeof(SystemPerformanceSummaries), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 19;
    }
}
