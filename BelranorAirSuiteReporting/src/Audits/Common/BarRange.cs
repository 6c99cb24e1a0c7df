using System;

namespace Belranor.AirSuite.Reporting.Audits.Common
{
    /// <summary>
    /// One bar of the system summary chart: a series (Flow, Power or Pressure) from its minimum to
    /// its maximum over the chunk that starts at a sample.
    /// </summary>
    public class BarRange
    {
        public BarRange(string name, int sampleNumber, DateTime sampleTime, decimal minimum, decimal maximum)
        {
            Name = name;
            SampleNumber = sampleNumber;
            SampleTime = sampleTime;
            Minimum = minimum;
            Maximum = maximum;
        }

        public string Name { get; }

        public int SampleNumber { get; }

        public DateTime SampleTime { get; }

        public decimal Minimum { get; }

        public decimal Maximum { get; }
    }
}
