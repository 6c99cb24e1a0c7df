using Belranor.AirSuite.Reporting.Simulators.Tables;
using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Simulators
{
    /// <summary>
    /// The "Basic (CAGI DATA) Comparison" section: one basic comparison simulator's compressor
    /// details.
    /// </summary>
    public class BasicComparison : DataSourceReport
    {
        public BasicComparison()
            : base("Basic (CAGI DATA) Comparison", new Table(), typeof(CompressorDetails), "EntityId")
        {
        }

        public static int ReportSectionConfigurationId => 6;
    }
}
