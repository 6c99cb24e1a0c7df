using System;

namespace Belranor.AirSuite.Reporting.Audits.CompressorSummary
{
    /// <summary>
    /// One chart bucket of a compressor's readings: min and max power, pressure and flow over the
    /// chunk that starts at a sample. Values are stored as given; the chunker has applied the 0.25
    /// floors to the maxima.
    /// </summary>
    public class CompressorRange
    {
        public CompressorRange(string compressorName, int sampleNumber, DateTime sampleTime, decimal minPower, decimal maxPower, decimal minPressure, decimal maxPressure, decimal minFlow, decimal maxFlow)
        {
            CompressorName = compressorName;
            SampleNumber = sampleNumber;
            SampleTime = sampleTime;
            MinPower = minPower;
            MaxPower = maxPower;
            MinPressure = minPressure;
            MaxPressure = maxPressure;
            MinFlow = minFlow;
            MaxFlow = maxFlow;
        }

        public string CompressorName { get; }

        public int SampleNumber { get; }

        public DateTime SampleTime { get; }

        public decimal MinPower { get; }

        public decimal MaxPower { get; }

        public decimal MinPressure { get; }

        public decimal MaxPressure { get; }

        public decimal MinFlow { get; }

        public decimal MaxFlow { get; }
    }
}
