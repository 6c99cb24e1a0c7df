/*
 * Holds one sample's running average flow and pressure by sample number. The copying constructor
 * takes these three values from an AuditOutputSystemPoint, which must not be null.
 */
namespace Belranor.AirSuite.Core.ReportingModels
{
    public class AuditOutputSystemDataPoint
    {
        public AuditOutputSystemDataPoint()
        {
            
        }

        public AuditOutputSystemDataPoint(AuditOutputSystemPoint point)
        {
            SampleNumber = point.SampleNumber;
            RunningAverageFlow = point.RunningAverageFlow;
            RunningAveragePressure = point.RunningAveragePressure;
        }

        public int SampleNumber { get; set; }
        public decimal RunningAverageFlow { get; set; }
        public decimal RunningAveragePressure { get; set; }
    }
}
