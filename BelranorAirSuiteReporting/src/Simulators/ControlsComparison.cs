using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Simulators
{
    /// <summary>
    /// The "Controls Comparison" section: one controls comparison simulator's control details and
    /// power points.
    /// </summary>
    public class ControlsComparison : DataSourceReport
    {
        public ControlsComparison()
            : base("Controls Comparison", new Table(), typeof(ControlsComparisonReport), "EntityId")
        {
        }

        public static int ReportSectionConfigurationId => 5;
    }
}
