/*
 * Declares the compressor math for the controls simulator: maximum actual flow, computed either
 * from compressors or from control entries at a full-load power, and scales for dividing that flow
 * into intervals.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Core.SimulatorModels;

namespace Belranor.AirSuite.Service.Simulators.Compressors
{
    public interface ISimulatorControlsCompressorHelper
    {
        decimal GetMaxAcfm(IEnumerable<SimulatorCagiCompressor> compressors, decimal loadPressure, decimal unloadPressure);
        /// <summary>
        /// This overload works from control entries and needs a full-load power, where the one
        /// above takes compressors.
        /// </summary>
        decimal GetMaxAcfm(IEnumerable<SimulatorControl> controls, decimal fullLoadPower, decimal loadPressure, decimal unloadPressure);
        /// <summary>
        /// The exact and rounded scale variants take the same inputs.
        /// </summary>
        decimal GetAcfmScale(decimal maxAcfm, int intervalamount);
        decimal GetAcfmScaleRounded(decimal maxAcfm, int intervalamount);
        /// <summary>
        /// These three formulas have the same signatures as those on the basic simulator helper.
        /// </summary>
        decimal CalculateUnloadOverRun(decimal unloadPressure, decimal loadPressure, decimal fullLoadPressure, int stageCount, decimal avgPressure);
        decimal CalculateUnloadPercent(decimal ratedUnloadPowerKw, decimal auxHp, decimal auxMotorEfficiency, decimal ratedMotorEfficiency, decimal fullLoadAirendBhp);
        decimal CalculateKilowattPower(decimal ratedMotorEfficiency, decimal breakHorsePower, decimal fanHorsepower, decimal fanMotorEfficiency);
    }
}
