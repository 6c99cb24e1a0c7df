using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.Tables
{
    /// <summary>
    /// The "Cover Page" section: the project's details.
    /// </summary>
    public class CoverPage : DataSourceReport
    {
        public CoverPage()
            : base("Cover Page", new Table(), typeof(ProjectDetails), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 23;
    }
}
