using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.ReportingSources;
using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries
{
    /// <summary>
    /// The "Individual Base System Summary" section: the base system of a system comparison.
    /// </summary>
    public class IndividualBaseSystemSummary : DataSourceReport
    {
        public IndividualBaseSystemSummary()
            : base("Individual Base System Summary", new Table(), typeof(IndividualSystemReportDataSource), "EntityId")
        {
        }

        public static int ReportSectionConfigurationId => 26;
    }
}
