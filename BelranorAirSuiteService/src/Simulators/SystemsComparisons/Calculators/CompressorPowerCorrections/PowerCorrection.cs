/*
 * Corrects compressor power for site altitude through the helper. The elevation gives the ambient
 * pressure, which feeds a reduced-inlet correction and a compression-ratio correction. Those two
 * are combined into actual power, which is then floored at the minimum running power.
 */
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Services.Calculators;
using System;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorPowerCorrections
{
    public class PowerCorrection : IPowerCorrection
    {
        private readonly IPowerCorrectionForAltitudeHelper _helper;

        public PowerCorrection(IPowerCorrectionForAltitudeHelper helper)
        {
            _helper = helper;
        }

        public IPower CorrectPowerForAltitude(IDistance elevation, IPower power, IPressure dischargePressure, IPressure ratedPressure,
            int stages, string compressorType, IPower minimumRunningPower)
        {
            var ambientPressure = _helper.CalculateAmbientAtmosphericPressure(elevation);
            var reducedCorrection = _helper.CalculateReducedInletCorrection(ambientPressure, power);
            var compressionCorrection = _helper.CalculateCompressionRatioCorrection(ambientPressure, dischargePressure, ratedPressure, power, stages, compressorType);
            var actualPower = _helper.CalculateActualPower(power, reducedCorrection, compressionCorrection);

            // The floor is written into the returned object's Value and compares the raw Value
            // fields of the two powers directly.
            actualPower.Value = Math.Max(actualPower.Value, minimumRunningPower.Value);

            return actualPower;
        }
    }
}
