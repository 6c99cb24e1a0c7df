/*
 * Builds the flow points at which each system's range performance is sampled and stores the
 * results. Initialize starts the list with zero and clears the inputs. AddRangeFlowPoints then
 * collects each input's own points. SaveRangePerformancePointsAsync adds 20 evenly spaced points
 * and removes duplicates. It then asks every input for performance points at the shared flows and
 * inserts them.
 */
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Repository.SimulatorRepositories;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Systems;
using System.Collections.Generic;
using System.Linq;


namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.RangePerformancePoints
{
    public class RangePerformanceService : IRangePerformanceCalculator
    {
        private readonly IRangeComparisonIntervalCalculator _rangeComparisonIntervalCalculator;
        private readonly ISystemRangePerformancePointRepository _systemRangePerformancePointRepository;

        private List<decimal> _rangeFlowPoints;
        private List<ISystemComparisonInput> _inputs;
        
        public RangePerformanceService(
            IRangeComparisonIntervalCalculator rangeComparisonIntervalCalculator,
            ISystemRangePerformancePointRepository systemRangePerformancePointRepository)
        {
            _rangeComparisonIntervalCalculator = rangeComparisonIntervalCalculator;
            _systemRangePerformancePointRepository = systemRangePerformancePointRepository;
        }

        public void Initialize()
        {
            // Seeding zero keeps Max from seeing an empty list and makes sure zero flow is always
            // sampled.
            _rangeFlowPoints = new List<decimal> {decimal.Zero};
            _inputs = new List<ISystemComparisonInput>();
        }

        public void AddRangeFlowPoints(ISystemComparisonInput input)
        {
            // For each input, add all the range flow points
            _rangeFlowPoints.AddRange(input.GetRangeFlowPoints());

            _inputs.Add(input);
        }

        public void AddIntervalRangeFlowPoints()
        {
            var maxRangePoint = _rangeFlowPoints.Max();

            // Example: an interval of 50 yields 0, 50, …, 950. The first of these repeats the
            // seeded zero.
            var interval = _rangeComparisonIntervalCalculator.GetScale(maxRangePoint, 20);
            for (int i = 0; i < 20; i++)
            {
                var rangeValue = interval * i;
                // decimal.Round without a mode rounds halves to even, so 12.5 becomes 12.
                var rangeValueRounded = decimal.Round(rangeValue, 0);

                _rangeFlowPoints.Add(rangeValueRounded);
            }

            // Lets clean up duplicates so that we do not have issues persisting the data
            _rangeFlowPoints = _rangeFlowPoints.Distinct().OrderBy(x => x).ToList();
        }

        public void SaveRangePerformancePointsAsync()
        {
            // The interval points are added here, so a separate earlier call to
            // AddIntervalRangeFlowPoints runs the step twice.
            AddIntervalRangeFlowPoints();

            var rangeFlowPoints = _rangeFlowPoints.Select(x => decimal.Round(x, 0, System.MidpointRounding.AwayFromZero)).Distinct().ToList();
            foreach (var input in _inputs)
            {
                IList<SystemRangePerformancePoint> performancePoints =
                    input.GetSystemRangePerformancePoints(_rangeFlowPoints);

                // One insert is made per input, in the order the inputs were added.
                _systemRangePerformancePointRepository.InsertRange(performancePoints);
            }
        }
    }
}
