/*
 * Estimates the percent of full-load power a load/unload compressor draws at a given percent of
 * rated capacity. Calculate splits one cycle into loaded, unloaded-running and stopped times. It
 * gets those times from the injected ITimeLoadedCalculator, using the compressor's storage volume,
 * load delta, rated capacity and ambient pressure. It then weights a power level for each part by
 * that part's share of the total time. Full capacity returns 100 at once.
 */
using Belranor.AirSuite.Core.Units.Volume;
using Belranor.AirSuite.Service.Simulators.Compressors;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    /// <summary>
    /// Holds no state besides the injected calculator; Calculate works only on locals, so one
    /// instance can serve many compressors.
    /// </summary>
    public class LoadUnloadPercentPowerCalculator : IPercentPowerCalculator
    {
        private readonly ITimeLoadedCalculator _timeLoadedCalculator;

        public LoadUnloadPercentPowerCalculator(ITimeLoadedCalculator timeLoadedCalculator)
        {
            _timeLoadedCalculator = timeLoadedCalculator;
        }

        public decimal Calculate(decimal percentCapacity, ICompressorPowerSetCalculatorInput compressor, decimal calculatedUnloadPercent, decimal unloadOverRun)
        {
            // Full capacity returns before any time is computed, so the loaded-time formula is
            // never asked to divide by a zero gap of 1 - 100/100.
            if (percentCapacity == 100)
            {
                return 100;
            }

            var volume = new VolumeCubicFeet(compressor.StorageVolume);

            decimal timeLoaded,
                    timeUnloadedRunTotal,
                    timeUnloadedStopped;

            // At zero capacity the times 0, -1 and 0 make the denominator -1, so the only nonzero
            // share is -1 / -1 = 1 and the result is calculatedUnloadPercent * 100; e.g. 0.2 gives
            // 20.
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
                // Negating both capacity and step turns the loaded-time formula into storage term
                // / ((1 - percentCapacity/100) * capacity * pressure). E.g. with volume*delta*60 =
                // 60000, capacity*pressure = 1000 and 50 percent, loaded time is 120 and the
                // unloaded total is also 120.
                timeLoaded = _timeLoadedCalculator.CalculateTimeLoaded(-percentCapacity, -1, volume.Value, compressor.LoadDelta, compressor.RatedFullLoadCapacity, compressor.AmbientPressure);

                var timeUnloadedTotal = _timeLoadedCalculator.CalculateTimeUnloaded(percentCapacity, volume.Value, compressor.LoadDelta, compressor.RatedFullLoadCapacity, compressor.AmbientPressure);

                // Unloaded time is split at one cycle: up to CycleTime counts as running unloaded
                // and the rest as stopped. With CycleTime 60 the example gives 60 and 60.
                if (timeUnloadedTotal < compressor.CycleTime)
                {
                    timeUnloadedStopped = 0;
                }
                else
                {
                    timeUnloadedStopped = timeUnloadedTotal - compressor.CycleTime;
                }

                if (timeUnloadedStopped > 0)
                {
                    timeUnloadedRunTotal = compressor.CycleTime;
                }
                else
                {
                    timeUnloadedRunTotal = timeUnloadedTotal;
                    timeUnloadedStopped = 0;
                }
            }

            decimal denominator, timeFracLoaded, timeFracUnloaded, timeFracStopped;

            // In the example the times 120, 60 and 60 give shares of 0.5, 0.25 and 0.25 of 240.
            denominator = timeLoaded + timeUnloadedStopped + timeUnloadedRunTotal;

            timeFracLoaded = timeLoaded / denominator;
            timeFracUnloaded = timeUnloadedStopped / denominator;
            timeFracStopped = timeUnloadedRunTotal / denominator;

            // Loaded time draws full power plus unloadOverRun. With overrun 0 and
            // calculatedUnloadPercent 0.2 the example adds 0.5 + 0.05 + 0.25 * 1.2 / 2 = 0.7,
            // returned as 70.
            var percentCapAverageLoaded = (1 + unloadOverRun) * timeFracLoaded;
            var percentCapAverageUnloaded = calculatedUnloadPercent * timeFracUnloaded;
            decimal percentCapAverageStopped = 0;

            if (timeUnloadedStopped > 0)
            {
                percentCapAverageStopped = timeFracStopped*(1 + calculatedUnloadPercent)/2;
            }
            else
            {
                // When no stopped time remains, the last share's power falls from 1 toward the
                // midpoint of 1 and calculatedUnloadPercent, in proportion to how much of a cycle
                // the unloaded run fills.
                percentCapAverageStopped = timeFracStopped * (1 - (1 - (1 + calculatedUnloadPercent) / 2) * timeUnloadedRunTotal/compressor.CycleTime);
            }

            var percent = (percentCapAverageLoaded + percentCapAverageUnloaded + percentCapAverageStopped) * 100;

            // A zero result becomes 0.0001, so callers never receive exactly zero.
            return percent == 0 ? 0.0001m : percent;
        }
    }
}
