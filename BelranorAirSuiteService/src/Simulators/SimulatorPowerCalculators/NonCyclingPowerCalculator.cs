/*
 * Always returns 100 percent power and ignores every input. In PowerCalculator this makes the
 * percent-power factor 100/100 = 1.
 */
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    public class NonCyclingPowerCalculator : IPercentPowerCalculator
    {
        public NonCyclingPowerCalculator()
        {
            
        }
        public decimal Calculate(decimal percentCapacity, ICompressorPowerSetCalculatorInput compressor, decimal calculatedUnloadPercent, decimal unloadOverRun)
        {
            return 100m;
        }
    }
}
