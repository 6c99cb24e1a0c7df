/*
 * Tracks minimum demand across samples: Initialize with the sample rate, feed each sample's
 * running state, power, pressure and flow, then read the power, pressure and flow results.
 */
using System;

namespace Belranor.AirSuite.Service.Audits
{
    public interface IMinimumDemandCalculator : IDisposable
    {
        void Initialize(int sampleRate);

        void UpdateMinimumDemand(bool isRunning, decimal systemPower, decimal systemPressure, decimal systemFlow);

        decimal GetPowerResult();

        decimal GetPressureResult();

        decimal GetFlowResult();
    }
}
