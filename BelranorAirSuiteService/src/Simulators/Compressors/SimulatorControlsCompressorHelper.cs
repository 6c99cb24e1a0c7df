/*
 * Sizes the flow axis for controls comparisons by finding the largest capacity and splitting it
 * into equal flow steps, and repeats the unload, overrun and kilowatt formulas of the basic
 * helper. ControlsComparisonOutputFactory takes the maximum first and then derives the unrounded
 * step from it. No method keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.SimulatorModels;


namespace Belranor.AirSuite.Service.Simulators.Compressors
{
    public class SimulatorControlsCompressorHelper: ISimulatorControlsCompressorHelper
    {
        /// <summary>
        /// Plain division with no rounding, e.g. 1000 over 20 gives 50; an interval count of zero
        /// throws DivideByZeroException.
        /// </summary>
        public decimal GetAcfmScale(decimal maxAcfm, int intervalamount)
        {
            return maxAcfm / intervalamount;
        }
        public decimal GetAcfmScaleRounded(decimal maxAcfm, int intervalamount)
        {
            var roundedInterval = maxAcfm / intervalamount;
            // A whole quotient is raised by one and a fractional one is floored: 1000/20 gives 51,
            // while 1010/20 gives 50.
            if ((roundedInterval - Math.Floor(roundedInterval)) <= 0m)
            {
                return Math.Floor(roundedInterval) + 1;
            }
            return Math.Floor(roundedInterval);
        }

        /// <summary>
        /// Keeps the largest capacity among switched-on compressors, with the same multi-stage
        /// pressure correction as GetMaximumAcfmPerCompressor; the result is zero when none are on.
        /// </summary>
        public decimal GetMaxAcfm(IEnumerable<SimulatorCagiCompressor> compressors, decimal loadPressure,
            decimal unloadPressure)
        {
            var maxAcfm = decimal.Zero;
            compressors.Where(c => c.IsOn).ToList().ForEach(c =>
            {
                var compressorMaxAcfm = c.CompressorSpecs.RatedFullLoadCapacity;
                if (c.Stages > 1)
                {
                    var averagePressure = loadPressure + (unloadPressure - loadPressure) / 2;
                    var centrifugalPressureCorrection = 1 + .005m * (c.CompressorSpecs.RatedFullLoadPressure -
                                                                     averagePressure);
                    compressorMaxAcfm *= centrifugalPressureCorrection;
                }

                maxAcfm = compressorMaxAcfm > maxAcfm ? compressorMaxAcfm : maxAcfm;
            });
            return maxAcfm;
        }

        public decimal GetMaxAcfm(IEnumerable<SimulatorControl> controls, decimal fullLoadPower, decimal loadPressure,
            decimal unloadPressure)
        {
            var maxAcfm = decimal.Zero;
            controls.ToList().ForEach(c =>
            {
                var compressorMaxAcfm = fullLoadPower;
                maxAcfm = compressorMaxAcfm > maxAcfm ? compressorMaxAcfm : maxAcfm;
            });
            return maxAcfm;
        }

        /// <summary>
        /// Same overrun rule as the basic helper: zero at or below rated pressure, otherwise the
        /// excess is scaled by 0.5/100 for one stage and by 0.42/100 for more.
        /// </summary>
        public decimal CalculateUnloadOverRun(decimal unloadPressure, decimal loadPressure, decimal fullLoadPressure,
            int stageCount, decimal avgPressure)
        {
            if (avgPressure <= fullLoadPressure) return 0;
            var overRun = stageCount == 1
                ? ((unloadPressure + loadPressure) / 2 - fullLoadPressure) * 0.5m / 100m
                : ((unloadPressure + loadPressure) / 2 - fullLoadPressure) * 0.42m / 100m;
            return overRun;
        }

        /// <summary>
        /// Matches the basic helper's unload fraction, including the 0.001 floor for non-positive
        /// results.
        /// </summary>
        public decimal CalculateUnloadPercent(decimal ratedUnloadPowerKw, decimal auxHp, decimal auxEfffHp,
            decimal ratedMotorEfficiency, decimal fullLoadAirendBhp)
        {
            var unloadPercent = ((ratedUnloadPowerKw - (auxHp / auxEfffHp) * 0.746m) * (ratedMotorEfficiency / 0.746m)) /
                                fullLoadAirendBhp;
            return unloadPercent > 0 ? unloadPercent : 0.001m;
        }

        /// <summary>
        /// Returns 0 kW when main-motor efficiency is zero, as the basic helper does.
        /// </summary>
        public decimal CalculateKilowattPower(decimal ratedMotorEfficiency, decimal breakHorsePower,
            decimal fanHorsepower, decimal fanMotorEfficiency)
        {
            return ratedMotorEfficiency == 0 ? 0 : (breakHorsePower * 0.746m / ratedMotorEfficiency) + (fanHorsepower * 0.746m / fanMotorEfficiency);
        }
    }
}
