/*
 * Builds the piecewise linear curve of power against capacity for a variable-speed compressor with
 * displacement control, then hands it to the injected power value calculator. The unload fraction
 * is scaled to a percentage, and that percentage decides the first segments. At or below 24.2
 * there are two segments up to 39 percent capacity, and above it a single segment covers 0 to 39.
 * Three fixed segments then cover 39 to 100. From 42.06 upward no segment is added at all.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    /// <summary>
    /// Variable Speed Disp POWER FORMULA
    /// </summary>
    public class VariableSpeedDispPercentPowerCalculator : IPercentPowerCalculator
    {
        #region Injection

        private readonly IPowerValueCalculator _powerValueCalculator;

        public VariableSpeedDispPercentPowerCalculator(IPowerValueCalculator powerValueCalculator)
        {
            _powerValueCalculator = powerValueCalculator;
        }

        #endregion Injection

        #region Implementation of IPercentPowerCalculator

        public decimal Calculate(
            decimal percentCapacity,
            ICompressorPowerSetCalculatorInput compressor,
            decimal calculatedUnloadPercent,
            decimal unloadOverRun)
        {
            var configurations = new List<LinealPowerConfiguration>();
            // The caller passes a fraction; multiplying by 100 puts it on the same percentage
            // scale as the segment limits, so 0.15 becomes 15.
            var unloadPercent = calculatedUnloadPercent * 100;

            // Every segment is added inside this branch, so an unload percentage of 42.06 or more
            // sends an empty configuration list to the power value calculator.
            if (unloadPercent < 42.06M)
            {
                // Covers zero and the range above zero up to and including 24.2; a negative
                // percentage matches neither this branch nor the next and gets only the three
                // fixed segments from 39 upward.
                if (unloadPercent == decimal.Zero || decimal.Zero < unloadPercent && unloadPercent <= 24.2M)
                {
                    // With no unload, the first segment is a line of slope 1.21 from the origin,
                    // which reaches 24.2 at 20 percent capacity.
                    if (calculatedUnloadPercent == decimal.Zero)
                    {
                        configurations.Add(new LinealPowerConfiguration
                        {
                            Algo = "Lineal",
                            PercentCapMin = decimal.Zero,
                            PercentCapMax = 20,
                            Slope = 1.21M,
                            Offset = decimal.Zero
                        });
                    }
                    else
                    {
                        // The line starts at the unload percentage and still reaches 24.2 at 20
                        // percent capacity; for an unload of 10 the slope is (24.2 - 10) / 20 =
                        // 0.71.
                        configurations.Add(new LinealPowerConfiguration
                        {
                            Algo = "Lineal",
                            PercentCapMin = decimal.Zero,
                            PercentCapMax = 20,
                            Slope = (24.2M - unloadPercent) / 20,
                            Offset = unloadPercent
                        });
                    }

                    // Shared second segment: 0.94 * 20 + 5.4 = 24.2 joins the first segment, and
                    // 0.94 * 39 + 5.4 = 42.06 at its upper end.
                    configurations.Add(new LinealPowerConfiguration
                    {
                        Algo = "Lineal",
                        PercentCapMin = 20,
                        PercentCapMax = 39,
                        Slope = 0.94M,
                        Offset = 5.4M
                    });
                }
                else if (24.2M < unloadPercent && unloadPercent < 42.06M)
                {
                    // A single line from the unload percentage at zero capacity to 42.06 at 39
                    // percent; for an unload of 30 the slope is (42.06 - 30) / 39, about 0.309.
                    configurations.Add(new LinealPowerConfiguration
                    {
                        Algo = "Lineal",
                        PercentCapMin = decimal.Zero,
                        PercentCapMax = 39,
                        Slope = (42.06M - unloadPercent) / 39,
                        Offset = unloadPercent
                    });
                }

                // The three remaining segments are the same for every unload below 42.06; this one
                // gives 1 * 50 + 3 = 53 at 50 percent capacity.
                configurations.Add(new LinealPowerConfiguration
                {
                    Algo = "Lineal",
                    PercentCapMin = 39,
                    PercentCapMax = 50,
                    Slope = 1,
                    Offset = 3
                });

                // 0.7 * 50 + 18 = 53 continues from the previous segment's end at 50 percent
                // capacity.
                configurations.Add(new LinealPowerConfiguration
                {
                    Algo = "Lineal",
                    PercentCapMin = 50,
                    PercentCapMax = 59,
                    Slope = 0.7M,
                    Offset = 18
                });

                // Above 59 percent capacity, power equals capacity and reaches 100 at full load.
                configurations.Add(new LinealPowerConfiguration
                {
                    Algo = "Lineal",
                    PercentCapMin = 59,
                    PercentCapMax = 100,
                    Slope = 1,
                    Offset = decimal.Zero
                });
            }

            // The unscaled fraction is passed on, not the percentage that was used to build the
            // segments.
            return _powerValueCalculator.CalculatePowerValue(compressor,
                configurations,
                percentCapacity,
                calculatedUnloadPercent,
                unloadOverRun);
        }

        #endregion Implementation of IPercentPowerCalculator
    }
}
