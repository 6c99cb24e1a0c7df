using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Calculators
{
    /// <summary>
    /// The "Calculator Output" section: one calculator's outputs.
    /// </summary>
    public class CalculatorOutputReport : DataSourceReport
    {
        public CalculatorOutputReport()
            : base("Calculator Output", new Table(), typeof(CalculatorOutputs), "EntityId")
        {
        }

        public static int ReportSectionConfigurationId => 22;
    }
}
