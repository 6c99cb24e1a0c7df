using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.ReportingSources;
using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries
{
    /// <summary>
    /// The "Individual System Summary" section: one proposed system of a system comparison.
    /// </summary>
    public class IndividualSystemSummary : DataSourceReport
    {
        public IndividualSystemSummary()
            : base("Individual System Summary", new Table(), typeof(IndividualSystemReportDataSource), "EntityId")
        {
        }

        public static int ReportSectionConfigurationId => 7;
    }
}
