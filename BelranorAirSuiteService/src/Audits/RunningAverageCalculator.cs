/*
 * Smooths flow and pressure with a moving average over 300 seconds of samples. Initialize sets the
 * window and clears state. Each CalculateAverageAtPoint call adds one flow and one pressure value,
 * and once the window is full it records the mean of the latest window for each. The Get methods
 * then return each averaged series padded at the front to the input length.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Service.Audits
{
    public class RunningAverageCalculator : IRunningAverageCalculator
    {
        private int _sampleTargetCount;
        private IList<decimal> _flowAverages;
        private IList<decimal> _pressureAverages;
        private readonly Queue<decimal> _flowQueue;
        private readonly Queue<decimal> _pressureQueue;

        public RunningAverageCalculator()
        {
            _flowQueue = new Queue<decimal>();
            _flowAverages = new List<decimal>();
            _pressureQueue = new Queue<decimal>();
            _pressureAverages = new List<decimal>();
        }

        public void Initialize(int sampleRate)
        {
            _sampleTargetCount = 300 / sampleRate;
            _flowQueue.Clear();
            _flowAverages.Clear();
            _pressureQueue.Clear();
            _pressureAverages.Clear();
        }

        public void CalculateAverageAtPoint(decimal value, decimal averagePressure)
        {
            _flowQueue.Enqueue(value);
            _pressureQueue.Enqueue(averagePressure);

            if (_flowQueue.Count < _sampleTargetCount)
            {
                return;
            }

            // Both queues are filled and trimmed together, so they always hold the same number of
            // samples and the flow queue's count governs both.
            if (_flowQueue.Count > _sampleTargetCount)
            {
                _flowQueue.Dequeue();
                _pressureQueue.Dequeue();
            }

            decimal average = _flowQueue.Average();
            _flowAverages.Add(average);
            decimal pressureAverage = _pressureQueue.Average();
            _pressureAverages.Add(pressureAverage);
        }

        public IList<decimal> GetAverageFlow()
        {
            // The first average is repeated window minus 1 times so the result lines up with the
            // inputs: with a window of 3 and flows 1, 2, 3, 4, the averages are 2 and 3 and the
            // result is 2, 2, 2, 3. At least a full window of inputs is needed first, because
            // First throws on an empty list.
            return Enumerable.Repeat(_flowAverages.First(),
                    _sampleTargetCount - 1)
                .Concat(_flowAverages)
                .ToList();
        }

        public IList<decimal> GetAveragePressure()
        {
            return Enumerable.Repeat(_pressureAverages.First(),
                    _sampleTargetCount - 1)
                .Concat(_pressureAverages)
                .ToList();
        }

        public void Dispose()
        {
            _flowAverages.Clear();
            _pressureAverages.Clear();
            _flowQueue.Clear();
            _pressureQueue.Clear();
        }
    }
}
