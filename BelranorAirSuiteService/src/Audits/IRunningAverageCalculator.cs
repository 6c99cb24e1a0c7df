/*
 * Computes running averages of flow and pressure: Initialize with the sample rate, add one value
 * and pressure per point, then read both average lists.
 */
using System;
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.Audits
{
    public interface IRunningAverageCalculator : IDisposable
    {
        void Initialize(int sampleRate);

        void CalculateAverageAtPoint(decimal value, decimal averagePressure);

        IList<decimal> GetAverageFlow();

        IList<decimal> GetAveragePressure();
    }
}
