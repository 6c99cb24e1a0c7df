/*
 * Gives percent power for a variable displacement compressor by passing a fixed three-range curve
 * to IPowerValueCalculator, which picks the range and applies its line.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Simulators.Compressors;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    public class VarDisplacementPercentPowerCalculator : IPercentPowerCalculator
    {
        private readonly IPowerValueCalculator _powerValueCalculator;

        public VarDisplacementPercentPowerCalculator(IPowerValueCalculator powerValueCalculator)
        {
            _powerValueCalculator = powerValueCalculator;
        }

        public decimal Calculate(decimal percentCapacity, ICompressorPowerSetCalculatorInput compressor, decimal calculatedUnloadPercent, decimal unloadOverRun)
        {
            // The ranges meet without jumps. The lower range ends at 60 at 40 percent, and the
            // middle line gives 0.2 * 40 + 52 = 60 and 0.2 * 50 + 52 = 62. The upper line gives
            // 0.76 * 50 + 24 = 62 and reaches 100 at full capacity. Boundary capacities use the
            // earlier range.
            var lineals = new List<LinealPowerConfiguration> { new LinealPowerConfiguration
                {
                    PercentCapMin = 0,
                    PercentCapMax = 40,
                    Algo = "VariableDisplacementLowerRangeCAC"
                },
                new LinealPowerConfiguration
                {
                    PercentCapMin = 40,
                    PercentCapMax = 50,
                    Algo = "Lineal",
                    Slope = .2m,
                    Offset = 52m
                },
                new LinealPowerConfiguration
                {
                    PercentCapMin = 50,
                    PercentCapMax = 100,
                    Algo = "Lineal",
                    Slope = .76m,
                    Offset = 24m
                }
            };

            return _powerValueCalculator.CalculatePowerValue(compressor, lineals, percentCapacity, calculatedUnloadPercent, unloadOverRun);
        }
    }
}
