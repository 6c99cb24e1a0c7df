using System;

namespace Belranor.AirSuite.Reporting.Audits.PowerSummary
{
    /// <summary>
    /// One bar of the power chart: a compressor's package kW from minimum to maximum over the chunk
    /// that starts at a sample.
    /// </summary>
    public class PowerRange
    {
        public PowerRange(string name, int sampleNumber, DateTime sampleTime, decimal minPower, decimal maxPower)
        {
            Name = name;
            SampleNumber = sampleNumber;
            SampleTime = sampleTime;
            MinPower = minPower;
            MaxPower = maxPower;
        }

        public string Name { get; }

        public int SampleNumber { get; }

        public DateTime SampleTime { get; }

        public decimal MinPower { get; }

        public decimal MaxPower { get; }
    }
}
