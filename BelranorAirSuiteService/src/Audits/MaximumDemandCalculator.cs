/*
 * Finds the highest average system power over any 900-second window of samples, along with the
 * time that window began. Initialize must run first to set the sample rate and log start.
 * UpdateMaximumDemand is then fed one power value per sample, and GetResult and
 * GetMaximumDemandStartTime read the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core;

namespace Belranor.AirSuite.Service.Audits
{
    public class MaximumDemandCalculator : IMaximumDemandCalculator
    {
        private int _sampleRate;
        private int _sampleTargetCount;
        private DateTime _logStart;
        private readonly Queue<Tuple<decimal, int>> _maximumDemandQueue;
        private decimal _maximumDemandKw;
        private int _maximumDemandSampleNumber;

        public MaximumDemandCalculator()
        {
            _maximumDemandQueue = new Queue<Tuple<decimal, int>>();
            _maximumDemandKw = DefaultDecimal.UnsetValue;
        }

        public void Initialize(int sampleRate, DateTime logStart)
        {
            _sampleRate = sampleRate;
            // This is the window length in samples: at a 5-second rate, 900 / 5 = 180 samples.
            _sampleTargetCount = 900 / sampleRate;
            _logStart = logStart;
            _maximumDemandQueue.Clear();
            _maximumDemandKw = DefaultDecimal.UnsetValue;
            _maximumDemandSampleNumber = 0;
        }


        public void UpdateMaximumDemand(decimal systemPower, int sampleNumber)
        {
            _maximumDemandQueue.Enqueue(Tuple.Create(systemPower, sampleNumber));

            if (_maximumDemandQueue.Count < _sampleTargetCount)
            {
                return;
            }

            // Once the window is full, each new sample drops the oldest. If the new value is not
            // larger than the dropped one the window sum cannot have grown, so the sum is skipped.
            if (_maximumDemandQueue.Count > _sampleTargetCount)
            {
                var (power, _) = _maximumDemandQueue.Dequeue();
                if (systemPower <= power)
                {
                    return;
                }
            }

            TakeNewTotalOrCurrentMaximum();
        }

        private void TakeNewTotalOrCurrentMaximum()
        {
            decimal total = _maximumDemandQueue.Sum(x => x.Item1);
            decimal newMaximum = System.Math.Max(total, _maximumDemandKw);
            if (newMaximum != _maximumDemandKw)
            {
                _maximumDemandKw = newMaximum;
                // The oldest entry's sample number marks the window start. With a window of 3,
                // powers 10, 20 and 30 give a sum of 60; a fourth sample of 40 drops the 10 and
                // raises the sum to 90.
                _maximumDemandSampleNumber = _maximumDemandQueue.First().Item2;
            }
        }

        public decimal GetResult()
        {
            // If no window sum has been recorded, the partial queue is summed and divided by its
            // own count, giving the mean of the samples seen. Otherwise the best sum is divided by
            // the window length, for example 90 / 3 = 30.
            if (_maximumDemandKw == DefaultDecimal.UnsetValue)
            {
                TakeNewTotalOrCurrentMaximum();
                return _maximumDemandKw / _maximumDemandQueue.Count;
            }
            else
            {
                return _maximumDemandKw / _sampleTargetCount;
            }
        }

        public DateTime GetMaximumDemandStartTime()
        {
            return _logStart.AddSeconds(_maximumDemandSampleNumber * _sampleRate);
        }

        public void Dispose()
        {
            _maximumDemandQueue.Clear();
        }
    }
}
