using System;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces;
using Belranor.AirSuite.Service.Simulators;

namespace Belranor.AirSuite.Service.Audits.PowerCorrections
{
    /// <summary>
    /// Corrects airend power from measured pressure to rated full-load pressure for simulator
    /// projects.
    /// </summary>
    public class StandardConditionsPowerCorrection : IStandardConditionsPowerCorrection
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
            // Per-stage exponent; more stages shrink it, e.g. two stages give about 0.142.
            var n = .395 / (compressor.Stages * 1.395);
            var a = Math.Pow((double) modifiedPressure, n) - 1;

            // Scales by (b - a)/a, so power measured below rated pressure is raised; a is zero at
            // zero gauge pressure, making the division invalid.
            var additionalPowerRequiredToCompressAirAboveStandardCondition = 
                ((Math.Pow((double) modifiedRatedFullLoadPressure, n) - 1 - a) * (double) measuredAirendPower.GetValueAsHorsePower() / a);

            return (double) measuredAirendPower.GetValueAsHorsePower()
                   + (double) additionalPowerToCompressIncomingAir
                   + additionalPowerRequiredToCompressAirAboveStandardCondition;
        }
    }
}
