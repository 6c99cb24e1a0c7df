/*
 * Unifies the compressor contracts that a systems comparison reads: id and rated flow, the
 * power-set, percent-power and flow-correction inputs, its own rated-flow correction, and load and
 * unload pressures. It adds an index, on and trim flags, a type string and a minimum running
 * power.
 */
#region Usings

using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorFlowCorrections;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors
{
    public interface ISystemCompressorInput : ICompressorRatedFlow, ICompressorId, ICompressorPowerSetCalculatorInput, IPercentPowerCalculatorInput, IFlowCorrectionCalculatorInput, IRatedFlowCorrection, ILoadUnload
    {
        int Index { get; }
        bool IsOn { get; }
        bool IsTrim { get; }
        string CompressorType { get; }
        IPower MimimumRunningPower { get; }
    }
}
