/*
 * Computes compressor capacity and the unload, overrun and kilowatt figures used when building
 * power curves, each as a stateless calculation on its arguments alone; 0.746 converts horsepower
 * to kilowatts.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.SimulatorModels;

namespace Belranor.AirSuite.Service.Simulators.Compressors
{
    public class SimulatorBasicCompressorHelper : ISimulatorBasicCompressorHelper
    {
        /// <summary>
        /// Returns one capacity per switched-on compressor, in input order; multi-stage units are
        /// scaled by 1 + 0.005 × (rated pressure − load/unload midpoint), e.g. rated 125, load 100,
        /// unload 110 gives a factor of 1.1.
        /// </summary>
        public IList<decimal> GetMaximumAcfmPerCompressor(IEnumerable<SimulatorCagiCompressor> compressors,
            decimal loadPressure, decimal unloadPressure)
        {
            var acfms = new List<decimal>();
            compressors.Where(c => c.IsOn).ToList().ForEach(c =>
            {
                var acfm = c.CompressorSpecs.RatedFullLoadCapacity;
                if (c.Stages > 1)
                {
                    var averagePressure = loadPressure + (unloadPressure - loadPressure) / 2;
                    var centrifugalPressureCorrection = 1 + .005m * (c.CompressorSpecs.RatedFullLoadPressure -
                                                                     averagePressure);
                    acfm *= centrifugalPressureCorrection;
                }

                acfms.Add(acfm);
            });
            return acfms;
        }

        public decimal CalculateUnloadOverRun(decimal unloadPressure, decimal loadPressure, decimal fullLoadPressure,
            int stageCount, decimal avgPressure)
        {
            // Overrun is zero at or below rated pressure; otherwise load 100, unload 110 and rated
            // 100 give 5 × 0.5 / 100 = 0.025 for one stage and 0.021 for more.
            if (avgPressure <= fullLoadPressure) return 0;
            var overRun = stageCount == 1
                ? ((unloadPressure + loadPressure) / 2 - fullLoadPressure) * 0.5m / 100m
                : ((unloadPressure + loadPressure) / 2 - fullLoadPressure) * 0.42m / 100m;
            return overRun;
        }

        public decimal CalculateUnloadPercent(decimal ratedUnloadPowerKw, decimal auxHp, decimal auxEfffHp,
            decimal ratedMotorEfficiency, decimal fullLoadAirendBhp)
        {
            // Non-positive results become 0.001, so the unload fraction handed on is never zero or
            // negative.
            var unloadPercent = ((ratedUnloadPowerKw - (auxHp / auxEfffHp) * 0.746m) * (ratedMotorEfficiency / 0.746m)) /
                                fullLoadAirendBhp;
            return unloadPercent > 0 ? unloadPercent : 0.001m;
        }

        public decimal CalculateKilowattPower(decimal ratedMotorEfficiency, decimal breakHorsePower,
            decimal fanHorsepower, decimal fanMotorEfficiency)
        {
            // A zero main-motor efficiency yields 0; 100 hp at efficiency 1 with no fan gives 74.6
            // kW.
            return ratedMotorEfficiency == 0 ? 0 : (breakHorsePower * 0.746m / ratedMotorEfficiency) + (fanHorsepower * 0.746m / fanMotorEfficiency);
        }
    }
}
