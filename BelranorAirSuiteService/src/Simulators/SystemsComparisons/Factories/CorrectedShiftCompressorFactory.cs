/*
 * Builds a CorrectedShiftCompressor in three dependent steps. First it works out the compressor's
 * discharge pressure for the shift's index. It then corrects that pressure. Finally it corrects
 * the rated flow at the corrected pressure. Both pressures and the corrected flow are passed to
 * the wrapper.
 */
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressureCorrections;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressures;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Factories
{
    public class CorrectedShiftCompressorFactory : ICorrectedShiftCompressorFactory
    {
        public CorrectedShiftCompressor GetCompressor(ISystemShiftInput shift, ISystemCompressorInput compressor, IDischargePressureCorrection pressureCorrection, IDischargePressureCalculator dischargePressureCalculator)
        {
            var pressure = dischargePressureCalculator.CalculateDischargePressure(compressor, shift.Index);
            var correctedPressure = pressureCorrection.Calculate(pressure);
            // The flow is corrected at the corrected pressure, not at the raw one, so this line
            // must follow the pressure correction.
            var correctedFlow = compressor.CorrectRatedFlow(correctedPressure);

            return new CorrectedShiftCompressor(compressor, pressure, correctedPressure, correctedFlow);
        }
    }
}
