/*
 * Holds one immutable row of the flow summary: a labelled series with its sample number, sample
 * time, and minimum and maximum flow, all fixed at construction.
 */
using System;

namespace Belranor.AirSuite.Reporting.Audits.FlowSummary
{
    public class FlowRange
    {
        public FlowRange(
            int index,
            string name,
            int sampleNumber,
            DateTime sampleTime,
            decimal minFlow,
            decimal maxFlow)
        {
            this.Index = index;
            this.Name = name;
            this.SampleNumber = sampleNumber;
            this.SampleTime = sampleTime;
            this.MinFlow = minFlow;
            this.MaxFlow = maxFlow;
        }

        /// <summary>
        /// Series position: FlowRanges sets this to 0 for Total, to the compressor index plus one
        /// for a compressor, and to the compressor count plus one for Demand.
        /// </summary>
        public int Index { get; }
        public string Name { get; }
        public int SampleNumber { get; }
        public DateTime SampleTime { get; }
        public decimal MinFlow { get; }
        public decimal MaxFlow { get; }
    }
}
