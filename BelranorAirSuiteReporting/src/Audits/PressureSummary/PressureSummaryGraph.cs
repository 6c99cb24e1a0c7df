using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.PressureSummary
{
    /// <summary>
    /// The "Pressure Summary Graph" section: the project's pressure ranges.
    /// </summary>
    public class PressureSummaryGraph : DataSourceReport
    {
        public PressureSummaryGraph()
            : base("Pressure Summary", new Graph(), typeof(PressureRanges), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 16;
    }
}
