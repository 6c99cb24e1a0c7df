/*
 * Immutable record of one reporting interval for a project: its first sample number and time, plus
 * min/max power, pressure, flow and running-average flow.
 */
using System;

namespace Belranor.AirSuite.Reporting.Utility
{
    public class SystemRange
    {
        /// <summary>
        /// All eight decimals are positional, in the order power, pressure, flow and
        /// running-average flow, each min before max. Swapping two of them still compiles and
        /// silently mislabels the values.
        /// </summary>
        public SystemRange(Guid projectId, int sampleNumber, DateTime sampleTime, decimal minPower, decimal maxPower, decimal minPressure, decimal maxPressure, decimal minFlow, decimal maxFlow, decimal minRunningAverageFlow, decimal maxRunningAverageFlow)
        {
            ProjectId = projectId;
            SampleNumber = sampleNumber;
            SampleTime = sampleTime;
            MinPower = minPower;
            MaxPower = maxPower;
            MinPressure = minPressure;
            MaxPressure = maxPressure;
            MinFlow = minFlow;
            MaxFlow = maxFlow;
            MinRunningAverageFlow = minRunningAverageFlow;
            MaxRunningAverageFlow = maxRunningAverageFlow;
        }

        public Guid ProjectId { get; }

        public int SampleNumber { get; }

        public DateTime SampleTime { get; }

        public decimal MinPower { get; }

        public decimal MaxPower { get; }

        public decimal MinPressure { get; }

        public decimal MaxPressure { get; }

        public decimal MinFlow { get; }

        public decimal MaxFlow { get; }

        public decimal MinRunningAverageFlow { get; }

        public decimal MaxRunningAverageFlow { get; }
    }
}
