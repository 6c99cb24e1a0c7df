/*
 * Estimates percent of full-load power for an on/off compressor, using the same time-share
 * weighting as the load/unload calculator. Between zero and full capacity it has no
 * unloaded-running or stopped time. Full capacity returns 100 before any time is computed.
 */
using Belranor.AirSuite.Core.Units.Volume;
using Belranor.AirSuite.Service.Simulators.Compressors;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    public class OnOffPowerCalculator : IPercentPowerCalculator
    {
        private readonly ITimeLoadedCalculator _timeLoadedCalculator;

        public OnOffPowerCalculator(ITimeLoadedCalculator timeLoadedCalculator)
        {
            _timeLoadedCalculator = timeLoadedCalculator;
        }

        public decimal Calculate(decimal percentCapacity, ICompressorPowerSetCalculatorInput compressor, decimal calculatedUnloadPercent, decimal unloadOverRun)
        {
            if (percentCapacity == 100)
            {
                return 100;
            }

            var volume = new VolumeCubicFeet(compressor.StorageVolume);

            decimal timeLoaded,
                    timeUnloadedRunTotal,
                    timeUnloadedStopped;

            // Zero capacity gives a denominator of -1 and an unloaded share of 1, so the result is
            // calculatedUnloadPercent * 100; e.g. 0.2 gives 20.
            if (percentCapacity == 0)
            {
                timeLoaded = 0;
                timeUnloadedStopped = -1;
                timeUnloadedRunTotal = 0;
            }
            else if (percentCapacity == 100)
            {
                timeLoaded = -1;
                timeUnloadedRunTotal = 0;
                timeUnloadedStopped = timeUnloadedRunTotal;
            }
            else
            {
                // Only loaded time is computed, as storage term / ((1 - percentCapacity/100) *
                // capacity * pressure). Both other times are zero, so its share is 1 whatever its
                // size.
                timeLoaded = _timeLoadedCalculator.CalculateTimeLoaded(-percentCapacity, -1, volume.Value, compressor.LoadDelta, compressor.RatedFullLoadCapacity, compressor.AmbientPressure);
                timeUnloadedStopped = timeUnloadedRunTotal = 0;
            }

            decimal denominator, timeFracLoaded, timeFracUnloaded, timeFracStopped;

            denominator = timeLoaded + timeUnloadedStopped + timeUnloadedRunTotal;

            timeFracLoaded = timeLoaded / denominator;
            timeFracUnloaded = timeUnloadedStopped / denominator;
            timeFracStopped = timeUnloadedRunTotal / denominator;

            // With a loaded share of 1, the result for any such capacity is (1 + unloadOverRun) *
            // 100; e.g. 105 for an overrun of 0.05.
            var percentCapAverageLoaded = (1 + unloadOverRun) * timeFracLoaded;
            var percentCapAverageUnloaded = calculatedUnloadPercent * timeFracUnloaded;
            decimal percentCapAverageStopped = 0;

            if (timeUnloadedStopped > 0)
            {
                percentCapAverageStopped = timeFracStopped*(1 + calculatedUnloadPercent)/2;
            }
            else
            {
                percentCapAverageStopped = timeFracStopped * (1 - (1 - (1 + calculatedUnloadPercent) / 2) * timeUnloadedRunTotal/compressor.CycleTime);
            }

            var percent = (percentCapAverageLoaded + percentCapAverageUnloaded + percentCapAverageStopped) * 100;

            // A zero result becomes 0.0001, so callers never receive exactly zero.
            return percent == 0 ? 0.0001m : percent;
        }
    }
}
