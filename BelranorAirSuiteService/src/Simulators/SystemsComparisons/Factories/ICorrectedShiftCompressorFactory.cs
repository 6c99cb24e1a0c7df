/*
 * Builds a CorrectedShiftCompressor for one shift and one system compressor from a supplied
 * discharge pressure correction and discharge pressure calculator. It is the first of three
 * compressor factories: its product feeds the distributed-flow factory, whose product in turn
 * feeds the output factory.
 */
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressureCorrections;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressures;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Factories
{
    public interface ICorrectedShiftCompressorFactory
    {
        CorrectedShiftCompressor GetCompressor(ISystemShiftInput shift, ISystemCompressorInput compressor, IDischargePressureCorrection pressureCorrection, IDischargePressureCalculator dischargePressureCalculator);
    }
}
