using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.Tables
{
    /// <summary>
    /// The "Project Details Table" section: the project, its customer, site and contacts.
    /// </summary>
    public class ProjectDetailsTable : DataSourceReport
    {
        public ProjectDetailsTable()
            : base("Project Details", new Table(), typeof(ProjectDetails), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 18;
    }
}
