using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.PressureHistogram
{
    /// <summary>
    /// The "Pressure Distribution Graph" section: the pressure histogram bars.
    /// </summary>
    public class PressureDistributionGraph : DataSourceReport
    {
        public PressureDistributionGraph()
            : base("Pressure Distribution", new Graph(), typeof(PressureHistogramBars), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 15;
    }
}
