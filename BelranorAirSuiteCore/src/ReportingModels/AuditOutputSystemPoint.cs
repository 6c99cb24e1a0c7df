using System;

namespace Belranor.AirSuite.Core.ReportingModels
{
    /// <summary>
    /// One sample of the audited system, with the running averages of flow and pressure up to it.
    /// </summary>
    public class AuditOutputSystemPoint
    {
        public AuditOutputSystemPoint()
        {
        }

        /// <summary>
        /// Running values are zero when no compressor runs; absolute values sum or span every
        /// compressor whatever its state. Pressures are those of the running compressors.
        /// </summary>
        public AuditOutputSystemPoint(bool isSystemRunning, decimal runningPower, decimal absolutePower,
            decimal runningFlow, decimal absoluteFlow, decimal absoluteMinimumRunningPressure,
            decimal absoluteMinimumPressure, decimal averagePressure, decimal absoluteMaximumPressure)
        {
            IsSystemRunning = isSystemRunning;
            RunningPower = runningPower;
            AbsolutePower = absolutePower;
            RunningFlow = runningFlow;
            AbsoluteFlow = absoluteFlow;
            AbsoluteMinimumRunningPressure = absoluteMinimumRunningPressure;
            AbsoluteMinimumPressure = absoluteMinimumPressure;
            AveragePressure = averagePressure;
            AbsoluteMaximumPressure = absoluteMaximumPressure;
        }

        public Guid ProjectId { get; set; }
        public int SampleNumber { get; set; }
        public bool IsSystemRunning { get; set; }
        public decimal RunningPower { get; set; }
        public decimal AbsolutePower { get; set; }
        public decimal RunningFlow { get; set; }
        public decimal AbsoluteFlow { get; set; }
        public decimal AbsoluteMinimumRunningPressure { get; set; }
        public decimal AbsoluteMinimumPressure { get; set; }
        public decimal AveragePressure { get; set; }
        public decimal AbsoluteMaximumPressure { get; set; }
        public decimal RunningAverageFlow { get; set; }
        public decimal RunningAveragePressure { get; set; }
    }
}
