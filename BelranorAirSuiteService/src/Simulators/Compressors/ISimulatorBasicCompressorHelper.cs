/*
 * Groups compressor math for the basic simulator: maximum actual flow per compressor at given load
 * and unload pressures, unload overrun, unload percent, and kilowatt power.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Core.SimulatorModels;

namespace Belranor.AirSuite.Service.Simulators.Compressors
{
    public interface ISimulatorBasicCompressorHelper
    {
        /// <summary>
        /// Yields a list of decimals from the compressor sequence, one list for the whole set.
        /// </summary>
        IList<decimal> GetMaximumAcfmPerCompressor(IEnumerable<SimulatorCagiCompressor> compressors, decimal loadPressure, decimal unloadPressure);
        /// <summary>
        /// The argument order puts unload pressure first, then load pressure and full-load
        /// pressure.
        /// </summary>
        decimal CalculateUnloadOverRun(decimal unloadPressure, decimal loadPressure, decimal fullLoadPressure, int stageCount, decimal avgPressure);
        decimal CalculateUnloadPercent(decimal ratedUnloadPowerKw, decimal auxHp, decimal auxMotorEfficiency, decimal ratedMotorEfficiency, decimal fullLoadAirendBhp);
        decimal CalculateKilowattPower(decimal ratedMotorEfficiency, decimal breakHorsePower, decimal fanHorsepower, decimal fanMotorEfficiency);
    }
}
