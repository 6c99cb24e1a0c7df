namespace Belranor.AirSuite.Core.ReportingModels
{
    /// <summary>
    /// One sample of an audited compressor: its flow, package power and pressure and whether it
    /// was running.
    /// </summary>
    public class AuditOutputCompressorPoint
    {
        public AuditOutputCompressorPoint()
        {
        }

        public AuditOutputCompressorPoint(int sampleNumber, decimal scfm, decimal packageKilowatts, bool isCompressorRunning, decimal pressure)
        {
            SampleNumber = sampleNumber;
            Scfm = scfm;
            PackageKilowatts = packageKilowatts;
            IsCompressorRunning = isCompressorRunning;
            Pressure = pressure;
        }

        public int SampleNumber { get; set; }
        public decimal Scfm { get; set; }
        public decimal PackageKilowatts { get; set; }
        public bool IsCompressorRunning { get; set; }
        public decimal Pressure { get; set; }
    }
}
