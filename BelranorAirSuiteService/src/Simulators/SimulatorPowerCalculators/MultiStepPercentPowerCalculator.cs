/*
 * Estimates percent of full-load power for a compressor that runs in three or five fixed capacity
 * steps. Calculate finds the two steps that bracket the requested capacity. ITimeLoadedCalculator
 * supplies the time spent loaded at the upper step and the time spent at the lower step, and the
 * lower-step time is capped at one cycle. The result averages each part's power level, weighted by
 * its share of the total time. Capacities exactly on a step return the compressor's stored power
 * value directly.
 */
using Belranor.AirSuite.Core.Units.Volume;
using Belranor.AirSuite.Service.Simulators.Compressors;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    public class MultiStepPercentPowerCalculator : IPercentPowerCalculator
    {
        private readonly ITimeLoadedCalculator _timeLoadedCalculator;
        /// <summary>
        /// Selects the switch branch: 3 and 5 have step tables, and any other count uses the
        /// default values.
        /// </summary>
        private readonly int _numberOfSteps;

        public MultiStepPercentPowerCalculator(int numberOfSteps,ITimeLoadedCalculator timeLoadedCalculator)
        {
            _numberOfSteps = numberOfSteps;
            _timeLoadedCalculator = timeLoadedCalculator;
        }

        public decimal Calculate(decimal percentCapacity, ICompressorPowerSetCalculatorInput compressor, decimal calculatedUnloadPercent, decimal unloadOverRun)
        {
           
            //setup for defaults
            var stepPercent = .01m;
            // These defaults stay in force for any capacity no branch below matches, such as
            // negative values.
            var stepNext = .01m;
            var stepPercentDetermineUnload = .01m;
            var percentCapAbove = 0m;
            var percentCapBelow = 0m;

            //default return value
            var percentCapWithy = 0m;

            // Zero capacity returns calculatedUnloadPercent as given, without the time weighting
            // used below.
            if (percentCapacity == 0)
            {
                //return unload
                return calculatedUnloadPercent;
            }

            if (percentCapacity == 100)
            {
                //return 100
                return 100;
            }
            else
            {
                //do simulation
                switch (_numberOfSteps)
                {
                    // Three steps sit at 0, 50 and 100 percent. stepPercent is the lower step as a
                    // fraction and stepPercentDetermineUnload the upper one. stepNext is the power
                    // at the lower step, and percentCapAbove plus percentCapBelow is the power
                    // while loaded at the upper step.
                    case 3:
                        if (percentCapacity > 0 && percentCapacity < 50)
                        {                               
                            stepPercent = 0;
                            stepPercentDetermineUnload = .5m;
                            stepNext = calculatedUnloadPercent;
                            percentCapAbove = compressor.PowerAt50Capacity;
                        }
                        else if (percentCapacity == 50)
                        {
                            //return 50
                            return compressor.PowerAt50Capacity; 
                        }
                        else if (percentCapacity > 50 && percentCapacity < 100)
                        {
                            stepPercent = .5m;
                            stepPercentDetermineUnload = 1m;
                            stepNext = compressor.PowerAt50Capacity;
                            percentCapAbove = 100;
                            // Only the top band in either table adds unloadOverRun to the loaded
                            // power.
                            percentCapBelow = unloadOverRun; 
                        }
                        break;

                    // Five steps sit at 0, 25, 50, 75 and 100 percent, with the same meaning for
                    // each field. The top band has no upper bound, so capacities over 100 fall
                    // into it too.
                    case 5:
                        if (percentCapacity > 0 && percentCapacity < 25)
                        {
                            stepPercent = 0;
                            stepPercentDetermineUnload = .25m;
                            stepNext = calculatedUnloadPercent;
                            percentCapAbove = compressor.PowerAt25Capacity;
                            percentCapBelow = 0;
                        }
                        else if (percentCapacity == 25)
                        {
                            return compressor.PowerAt25Capacity;
                        }
                        else if (percentCapacity > 25 && percentCapacity < 50)
                        {
                            stepPercent = .25m;
                            stepPercentDetermineUnload = .5m;
                            stepNext = compressor.PowerAt25Capacity;
                            percentCapAbove = compressor.PowerAt50Capacity;
                            percentCapBelow = 0;
                        }
                        else if (percentCapacity == 50)
                        {
                            return compressor.PowerAt50Capacity;
                        }
                        else if (percentCapacity > 50 && percentCapacity < 75)
                        {
                            stepPercent = .5m;
                            stepPercentDetermineUnload = .75m;
                            stepNext = compressor.PowerAt50Capacity;
                            percentCapAbove = compressor.PowerAt75Capacity;
                            percentCapBelow = 0;
                        }
                        else if (percentCapacity == 75)
                        {
                            return compressor.PowerAt75Capacity;
                        }
                        else if (percentCapacity > 75)
                        {
                            stepPercent = .75m;
                            stepPercentDetermineUnload = 1m;
                            stepNext = compressor.PowerAt75Capacity;
                            percentCapAbove = 100;
                            percentCapBelow = unloadOverRun;                            
                        }
                        break;
                    // Other step counts only reset the upper step to 0.01; the lower step, the
                    // powers and the overrun keep their defaults.
                    default:
                        stepPercentDetermineUnload = .01m;
                        break;
                }

                var volume = new VolumeCubicFeet(compressor.StorageVolume);

                // Negated arguments give storage term / ((upper step - capacity/100) * capacity *
                // pressure). E.g. three steps at 75 percent, with storage term 60000 and
                // capacity*pressure 1000, give 60000 / (0.25 * 1000) = 240.
                var timeLoaded = _timeLoadedCalculator.CalculateTimeLoaded(-percentCapacity, -stepPercentDetermineUnload,volume.Value, compressor.LoadDelta,compressor.RatedFullLoadCapacity, compressor.AmbientPressure);
                // In the example the lower-step time is 60000 / ((0.75 - 0.5) * 1000) = 240; minus
                // a CycleTime of 60, that leaves 180 beyond one cycle.
                var timeUnloadedRunTotal = _timeLoadedCalculator.CalculateTimeLoaded(percentCapacity, stepPercent,volume.Value, compressor.LoadDelta,compressor.RatedFullLoadCapacity, compressor.AmbientPressure) - compressor.CycleTime;
                decimal timeUnloadedStopped;
                
                if (timeUnloadedRunTotal > 0) //do not let the unloaded time exceed one cycle (since unloaded covers the on,off and idle running state)
                {
                    // Past one cycle, a full cycle counts as stopped and the excess stays in
                    // timeUnloadedRunTotal. Otherwise the whole lower-step time counts as stopped
                    // and the excess is zero.
                    timeUnloadedStopped = compressor.CycleTime;
                }
                else
                {
                    timeUnloadedStopped = _timeLoadedCalculator.CalculateTimeLoaded(percentCapacity, stepPercent,volume.Value, compressor.LoadDelta,compressor.RatedFullLoadCapacity, compressor.AmbientPressure);
                    timeUnloadedRunTotal = 0;
                }

                // The example totals 240 + 180 + 60 = 480, giving shares of 0.5, 0.375 and 0.125.
                var denominator = timeLoaded + timeUnloadedRunTotal + timeUnloadedStopped;
                var timeFracLoaded = timeLoaded/denominator;
                var timeFracUnloaded = timeUnloadedRunTotal /denominator;
                var timeFracStopped = timeUnloadedStopped/denominator;

                
                // With overrun 0 and a 50 percent step power of 60, the sum is 100 * 0.5 + 60 *
                // 0.375 + 0.125 * (100 + 60) / 2 = 50 + 22.5 + 10 = 82.5.
                var percentCapAverageLoaded = (percentCapAbove + percentCapBelow) * timeFracLoaded;
                var percentCapAverageUnloaded = stepNext * timeFracUnloaded;
                decimal percentCapAverageStopped;

                // When the lower-step time fits in one cycle, the stopped share's power moves from
                // percentCapAbove toward the midpoint of percentCapAbove and stepNext, in
                // proportion to that time over CycleTime.
                if (timeUnloadedRunTotal > 0)
                {
                    //This is timeUnloadedStopped > cycle time
                    percentCapAverageStopped = timeFracStopped * ((percentCapAbove + stepNext) / 2);
                }
                else
                {
                    //This is runtime greater than cycle time
                    percentCapAverageStopped = timeFracStopped * (percentCapAbove - (percentCapAbove - (percentCapAbove + stepNext) / 2) * timeUnloadedStopped /compressor.CycleTime);
                }             

                percentCapWithy = percentCapAverageLoaded + percentCapAverageUnloaded + percentCapAverageStopped;

                // A zero average from this time-weighted path becomes 0.01.
                if (percentCapWithy == 0)
                {
                    percentCapWithy = .01m;
                }
            }

            return percentCapWithy;

        }
    }

}
