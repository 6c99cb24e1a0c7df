using System;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.Simulators;

namespace Belranor.AirSuite.Service.Audits.PowerCorrections
{
    /// <summary>
    /// Corrects airend power for discharge pressure only; the atmospheric term is always zero here.
    /// </summary>
    public class SimulatorPowerCorrection : ISimulatorPowerCorrection
    {
        private const decimal StandardAtmospherePressure = 14.5M;

        /// <summary>
        /// This page is used for projects utilized in the Compressor Simulator & Strategy Simulator
        /// It runs a formula based on the number of stages, pressure, and the measured airend power.
        /// 
        /// Note: This is very similar to the formulas that PowerSetDll uses, but there is no Ambient Conditions power correction.
        /// </summary>
        public double CalculateCorrectedPower(
            ICompressorPowerSetCalculatorInput compressor,
            IPower measuredAirendPower,
            decimal pressure
        )
        {
            //Currently disabled
            var standardAtmospherePressure = StandardAtmospherePressure;

            var additionalPowerToCompressIncomingAir =
                (StandardAtmospherePressure - standardAtmospherePressure) / standardAtmospherePressure * measuredAirendPower.GetValueAsHorsePower();

            var modifiedRatedFullLoadPressure = (compressor.RatedFullLoadPressure + StandardAtmospherePressure) / StandardAtmospherePressure;
            var modifiedPressure = (pressure + standardAtmospherePressure) / standardAtmospherePressure;
            // Per-stage exponent; one stage gives about 0.283, two stages about 0.142.
            var n = .395 / (compressor.Stages * 1.395);
            var a = Math.Pow((double) modifiedPressure, n) - 1;
            // b is the rated full-load pressure term; zero rated pressure makes it zero and the
            // division below invalid.
            var b = Math.Pow((double) modifiedRatedFullLoadPressure, n) - 1;

            // Here the excess is (a - b)/b, so a measured pressure above rated raises power; zero
            // difference at rated pressure.
            var additionalPowerRequiredToCompressAirAboveStandardCondition =
                ((a - b) * (double) measuredAirendPower.GetValueAsHorsePower() / b);

            return (double) measuredAirendPower.GetValueAsHorsePower()
                   + (double) additionalPowerToCompressIncomingAir
                   + additionalPowerRequiredToCompressAirAboveStandardCondition;
        }
    }
}
