/*
 * Tracks the lowest system power, pressure and flow seen during steady running. Each of the three
 * values has its own queue holding 120 seconds' worth of samples. A value counts toward its
 * minimum only after it has had a full window of running samples both before and after it. Any
 * sample where the system is not running empties all three queues, so that counting starts over.
 * Initialize sets the window and resets the minimums, and the Get methods read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Service.Audits
{
    public class MinimumDemandCalculator : IMinimumDemandCalculator
    {
        private int _sampleTargetCount;
        private readonly Queue<Tuple<decimal, bool>> _minimumDemandPowerQueue;
        private readonly Queue<Tuple<decimal, bool>> _minimumDemandPressureQueue;
        private readonly Queue<Tuple<decimal, bool>> _minimumDemandFlowQueue;
        private decimal _minimumDemandPower;
        private decimal _minimumDemandPressure;
        private decimal _minimumDemandFlow;

        public MinimumDemandCalculator()
        {
            _minimumDemandPowerQueue = new Queue<Tuple<decimal, bool>>();
            _minimumDemandPressureQueue = new Queue<Tuple<decimal, bool>>();
            _minimumDemandFlowQueue = new Queue<Tuple<decimal, bool>>();
        }

        public void Initialize(int sampleRate)
        {
            // At a 10-second rate the window is 120 / 10 = 12 samples.
            _sampleTargetCount = 120 / sampleRate;
            _minimumDemandPowerQueue.Clear();
            _minimumDemandPressureQueue.Clear();
            _minimumDemandFlowQueue.Clear();
            _minimumDemandPower = decimal.MaxValue;
            _minimumDemandPressure = decimal.MaxValue;
            _minimumDemandFlow = decimal.MaxValue;
        }

        public void UpdateMinimumDemand(bool isRunning, decimal systemPower,
            decimal systemPressure, decimal systemFlow)
        {
            // Minimums already found are kept here; only the queued samples are dropped.
            if (!isRunning)
            {
                _minimumDemandPowerQueue.Clear();
                _minimumDemandPressureQueue.Clear();
                _minimumDemandFlowQueue.Clear();
                return;
            }

            _minimumDemandPower = CheckForMinimum(systemPower, _minimumDemandPower,
                _minimumDemandPowerQueue);
            _minimumDemandPressure = CheckForMinimum(systemPressure,
                _minimumDemandPressure, _minimumDemandPressureQueue);
            _minimumDemandFlow = CheckForMinimum(systemFlow, _minimumDemandFlow,
                _minimumDemandFlowQueue);
        }

        /// <summary>
        /// Samples queued while the queue is filling are marked false and can never count. Once the
        /// queue is full, each new sample is marked true and the oldest is removed and compared, so
        /// the size stays at the window. With a window of 2 and values a, b, c, d, e, the values a
        /// and b are marked false, and c is first compared when e arrives.
        /// </summary>
        private decimal CheckForMinimum(decimal systemValue, decimal currentMinimum, Queue<Tuple<decimal, bool>> queue)
        {
            if (queue.Count < _sampleTargetCount)
            {
                queue.Enqueue(Tuple.Create(systemValue, false));
            }
            else
            {
                queue.Enqueue(Tuple.Create(systemValue, true));
                var (value, checkMinimum) = queue.Dequeue();
                if (checkMinimum)
                {
                    return System.Math.Min(value, currentMinimum);
                }
            }

            return currentMinimum;
        }

        public decimal GetPowerResult()
        {
            // MaxValue means no sample ever qualified, as in a run that never reached twice the
            // window plus one samples, and is reported as zero.
            if (_minimumDemandPower >= decimal.MaxValue)
            {
                return decimal.Zero;
            }

            return _minimumDemandPower;
        }

        public decimal GetPressureResult()
        {
            if (_minimumDemandPressure >= decimal.MaxValue)
            {
                return decimal.Zero;
            }

            return _minimumDemandPressure;
        }

        public decimal GetFlowResult()
        {
            if (_minimumDemandFlow >= decimal.MaxValue)
            {
                return decimal.Zero;
            }

            return _minimumDemandFlow;
        }

        public void Dispose()
        {
            _minimumDemandPowerQueue.Clear();
            _minimumDemandPressureQueue.Clear();
            _minimumDemandFlowQueue.Clear();
        }
    }
}
