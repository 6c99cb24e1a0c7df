using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.Tables
{
    /// <summary>
    /// The "Compressor Performance Details Table" section: each audit compressor's specs, measured
    /// values and ranges.
    /// </summary>
    public class CompressorPerformanceDetailsTable : DataSourceReport
    {
        public CompressorPerformanceDetailsTable()
            : base("Compressor Performance Details", new Table(), typeof(CompressorPerformanceSummaries), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 21;
    }
}
