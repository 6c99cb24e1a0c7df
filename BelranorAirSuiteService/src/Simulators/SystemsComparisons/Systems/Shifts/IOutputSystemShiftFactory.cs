/*
 * Declares a contract for evaluating one system shift. The caller supplies everything the
 * evaluation uses: the shift's file header, sequencing mode, site, utility and compressor inputs,
 * system capacity, ambient pressure and a discharge pressure calculator.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressures;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts
{
    public interface IOutputSystemShiftFactory
    {
        /// <summary>
        /// Returns void, so any result of the evaluation can surface only through the objects
        /// passed in, such as the file header, or through the implementation's own state.
        /// </summary>
        void EvaluateShift(
            OutputSystemShiftLineDataFile fileHeader,
            ISystemShiftInput systemShift,
            decimal systemCapacity,
            decimal ambientPressure,
            ISequencingModeInput mode,
            ISystemSiteInput site,
            ISystemUtilityInput utility,
            IList<ISystemCompressorInput> compressors,
            IDischargePressureCalculator dischargePressureCalculator);
    }
}
