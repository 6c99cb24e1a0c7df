/*
 * Models percent power for inlet modulation without the lower-range algorithm. One lineal band
 * (slope 0.3, offset 70) covers the whole 0 to 100% capacity range. The same band is passed to the
 * power value calculator that the blowdown variant uses, along with the unload percent and
 * overrun.
 */
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    public class InletModNoBlowdownPercentPowerCalculator : IPercentPowerCalculator
    {
        private readonly IPowerValueCalculator _powerValueCalculator;

        public InletModNoBlowdownPercentPowerCalculator(IPowerValueCalculator powerValueCalculator)
        {
            _powerValueCalculator = powerValueCalculator;
        }

        public decimal Calculate(decimal percentCapacity, ICompressorPowerSetCalculatorInput compressor,
            decimal calculatedUnloadPercent, decimal unloadOverRun)
        {
            var linealPowerConfiguration = new LinealPowerConfiguration
            {
                PercentCapMin = 0m,
                PercentCapMax = 100m,
                Slope = 0.3m,
                Offset = 70m,
                Algo = "Lineal"
            };

            var beloAcfm = new List<LinealPowerConfiguration>
            {
                linealPowerConfiguration
            };

            return _powerValueCalculator.CalculatePowerValue(compressor, beloAcfm, percentCapacity, calculatedUnloadPercent, unloadOverRun);
        }
    }
}
