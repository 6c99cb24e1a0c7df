using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting.Audits.CompressorSummary
{
    /// <summary>
    /// The "Compressor Summaries Graph" section: each audit compressor's ranges.
    /// </summary>
    public class CompressorSummariesGraph : DataSourceReport
    {
        public CompressorSummariesGraph()
            : base("Compressor Summaries", new Graph(), typeof(CompressorRanges), "ProjectId")
        {
        }

        public static int ReportSectionConfigurationId => 11;
    }
}
