/*
 * Evaluates a piecewise straight-line power curve. Given percent capacity and a list of ranges, it
 * takes the first range containing the capacity and computes slope * capacity + intercept. The
 * result is kept at or above the unload power level.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Simulators.Compressors;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    public class PowerValueCalculator : IPowerValueCalculator
    {
        public decimal CalculatePowerValue(ICompressorPowerSetCalculatorInput compressor, IEnumerable<LinealPowerConfiguration> lineals, decimal percentCapacity, decimal calculatedUnloadPercent, decimal unloadOverRun)
        {
            decimal calculatedValue = 0;
            
            foreach(var config in lineals)
            {
                // Ranges include both ends and the loop stops at the first match, so a capacity on
                // a shared boundary uses the earlier range.
                if (percentCapacity >= config.PercentCapMin && percentCapacity <= config.PercentCapMax)
                {
                    decimal slope = 0, yintercept = 0;

                    switch (config.Algo)
                    {
                        case "Lineal":
                             slope = config.Slope;
                             yintercept = config.Offset;
                            break;
                        // This line runs from calculatedUnloadPercent * 100 at 0 percent up to 60
                        // at 40 percent; e.g. unload 0.2 gives slope 1, so 20 at 0 and 60 at 40.
                        case "VariableDisplacementLowerRangeCAC":
                             slope = (.6m - calculatedUnloadPercent)/.4m;
                             yintercept = calculatedUnloadPercent*100;
                            break;
                        // Same shape, but the line ends at 82 at 40 percent for any unload level.
                        case "InletModLowerRangeCAC":
                            slope = (.82m - calculatedUnloadPercent) / .4m;
                            yintercept = calculatedUnloadPercent * 100;
                            break;
                    }

                    calculatedValue = (slope * percentCapacity) + yintercept;
                    break;
                }              
            }
           
            // No matching range, or an unlisted Algo, leaves 0, which this floor raises to the
            // unload level; a zero unload level then gets 0.01 below.
            if (calculatedValue < calculatedUnloadPercent * 100)
            {
                calculatedValue = calculatedUnloadPercent*100;
            }

            if (calculatedValue == 0)
            {
                calculatedValue = .01m;
            }

            return calculatedValue;
        }

    }
}
