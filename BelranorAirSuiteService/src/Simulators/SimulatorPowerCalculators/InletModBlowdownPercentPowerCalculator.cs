/*
 * Models percent power for an inlet-modulating compressor with two percent-capacity bands. From 0
 * to 40% capacity the band is evaluated by the named algorithm "InletModLowerRangeCAC". From 40 to
 * 100% a lineal band with slope 0.3 and offset 70 is used. A new list is built on each call and
 * handed to the power value calculator together with the unload percent and overrun, which
 * produces the result.
 */
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    public class InletModBlowdownPercentPowerCalculator : IPercentPowerCalculator
    {
        private readonly IPowerValueCalculator _powerValueCalculator;

        public InletModBlowdownPercentPowerCalculator(IPowerValueCalculator powerValueCalculator)
        {
            _powerValueCalculator = powerValueCalculator;
        }

        public decimal Calculate(decimal percentCapacity, ICompressorPowerSetCalculatorInput compressor,
            decimal calculatedUnloadPercent, decimal unloadOverRun)
        {
            var beloAcfm = new List<LinealPowerConfiguration>
            {
                new LinealPowerConfiguration
                {
                    // Both bands include 40, so which band handles exactly 40% is decided by the
                    // power value calculator.
                    PercentCapMin = 0.0m,
                    PercentCapMax = 40.0m,
                    Algo = "InletModLowerRangeCAC"
                },
                new LinealPowerConfiguration
                {
                    PercentCapMin = 40.0m,
                    PercentCapMax = 100.0m,
                    Slope = 0.3m,
                    Offset = 70.0m,
                    Algo = "Lineal"
                },
            };

            return _powerValueCalculator.CalculatePowerValue(compressor, beloAcfm, percentCapacity, calculatedUnloadPercent, unloadOverRun);
        }
    }
}
