using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.Tables
{
    /// <summary>
    /// The "Compressor Performance Summary Table" section: one row per audit compressor.
    /// </summary>
    public class CompressorPerformanceSummaryTable : DataSourceReport
    {
        public CompressorPerformanceSummaryTable()
            : base("Compressor Performance Summary", new Table(), typeof(CompressorPerformanceSummaries), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 20;
    }
}
