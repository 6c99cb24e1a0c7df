using System.Collections.Generic;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators
{
    /// <summary>
    /// Variable Speed POWER FORMULA
    /// </summary>
    public class VariableSpeedPercentPowerCalculator : IPercentPowerCalculator
    {
        #region Injection

        private readonly IPowerValueCalculator _powerValueCalculator;

        public VariableSpeedPercentPowerCalculator(IPowerValueCalculator powerValueCalculator)
        {
            _powerValueCalculator = powerValueCalculator;
        }

        #endregion Injection

        #region Constants

        private static readonly decimal _standardSlope = 0.9375M;
        private static readonly decimal _standardOffset = 6.25M;

        #endregion Constants

        #region Implementation of IPercentPowerCalculator

        public decimal Calculate(
            decimal percentCapacity,
            ICompressorPowerSetCalculatorInput compressor,
            decimal calculatedUnloadPercent,
            decimal unloadOverRun)
        {
            // The unload fraction scaled to a percentage, so 0.4 becomes 40.
            var unloadPressure = calculatedUnloadPercent * 100;
            var firstConfiguration = new LinealPowerConfiguration
            {
                PercentCapMin = decimal.Zero,
                Algo = "Lineal",
            };
            var lastConfiguration = new LinealPowerConfiguration
            {
                PercentCapMax = 100,
                Slope = _standardSlope,
                Offset = _standardOffset,
                Algo = "Lineal"
            };

            // This test reads the compressor's rated unload, not the calculated one passed in; a
            // zero rating gives a line of slope 1.25 from the origin, which meets the standard
            // line at 25 when capacity is 20.
            if (compressor.RatedPackageUnloadPercent == decimal.Zero)
            {
                firstConfiguration.PercentCapMax = 20;
                firstConfiguration.Slope = 1.25M;
                firstConfiguration.Offset = decimal.Zero;

                lastConfiguration.PercentCapMin = 20;
            }
            else if (unloadPressure > 50)
            {
                // The capacity at which the standard line reaches the unload percentage; for an
                // unload of 60 it is (60 - 6.25) / 0.9375, about 57.33.
                var percentCapacityMax = (unloadPressure - _standardOffset) / _standardSlope;

                firstConfiguration.PercentCapMax = percentCapacityMax;
                // A flat first segment holds power at the unload level until the standard line
                // catches up.
                firstConfiguration.Slope = 0;
                firstConfiguration.Offset = unloadPressure;

                lastConfiguration.PercentCapMin = percentCapacityMax;
            }
            else
            {
                firstConfiguration.PercentCapMax = 50;
                // Reached for an unload of 50 or less: a line from the unload percentage to 53.125
                // at 50 percent capacity, where the standard line also gives 0.9375 * 50 + 6.25 =
                // 53.125. For an unload of 30 the slope is 0.4625.
                firstConfiguration.Slope = (53.125M - unloadPressure) / 50;
                firstConfiguration.Offset = unloadPressure;

                lastConfiguration.PercentCapMin = 50;
            }

            return _powerValueCalculator.CalculatePowerValue(compressor,
                new List<LinealPowerConfiguration> { firstConfiguration, lastConfiguration },
                percentCapacity,
                calculatedUnloadPercent,
                unloadOverRun);
        }

        #endregion Implementation of IPercentPowerCalculator
    }
}
