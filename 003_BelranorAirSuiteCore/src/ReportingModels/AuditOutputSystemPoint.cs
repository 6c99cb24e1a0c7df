namespace Belranor.AirSuite.Core.ReportingModels
{
    /// <summary>
    /// One sample of the audited system, with the running averages of flow and pressure up to it.
    /// </summary>
    public class AuditOutputSystemPoint
    {
        public int SampleNumber { get; set; }
        public decimal RunningAverageFlow { get; set; }
        public decimal RunningAveragePressure { get; set; }
    }
}
