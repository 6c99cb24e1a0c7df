/*
 * Tracks maximum system power demand across samples: Initialize with the sample rate and log
 * start, update with each sample number, then read the peak and its start time.
 */
using System;

namespace Belranor.AirSuite.Service.Audits
{
    public interface IMaximumDemandCalculator : IDisposable
    {
        void Initialize(int sampleRate, DateTime logStart);

        void UpdateMaximumDemand(decimal systemPower, int sampleNumber);

        decimal GetResult();

        DateTime GetMaximumDemandStartTime();
    }
}
