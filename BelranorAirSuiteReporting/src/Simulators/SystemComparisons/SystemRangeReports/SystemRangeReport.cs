using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.SystemRangeReports
{
    /// <summary>
    /// The "System Range Report" section: the systems' performance points over the flow range.
    /// </summary>
    public class SystemRangeReport : DataSourceReport
    {
        public SystemRangeReport()
            : base("System Range Report", new Table(), typeof(SystemRangePerformancePoints), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 9;
    }
}
