using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.PowerSummary
{
    /// <summary>
    /// The "Power Summary Graph" section: the project's power ranges.
    /// </summary>
    public class PowerSummaryGraph : DataSourceReport
    {
        public PowerSummaryGraph()
            : base("Power Summary", new Graph(), typeof(PowerRanges), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 14;
    }
}
