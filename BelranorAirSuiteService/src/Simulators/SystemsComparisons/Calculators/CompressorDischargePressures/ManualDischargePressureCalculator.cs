/*
 * Uses the midpoint of the compressor's load and unload pressures, whatever the shift. Example:
 * load 100 and unload 110 gives 105 psi.
 */
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressures
{
    public class ManualDischargePressureCalculator : IManualDischargePressureCalculator
    {
        public IPressure CalculateDischargePressure(ILoadUnload systemCompressor, int shiftIndex)
        {
            var load = systemCompressor.LoadPressure.GetValueAsStandard();
            var unload = systemCompressor.UnloadPressure.GetValueAsStandard();

            return new PressurePoundsPerSquareInch((load + unload) / 2m);
        }
    }
}
