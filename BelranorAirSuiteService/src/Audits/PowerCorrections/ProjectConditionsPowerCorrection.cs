/*
 * Corrects measured airend horsepower to site conditions by adding two terms: one for the site's
 * ambient pressure differing from the standard constant, and one that rescales power with a
 * stage-dependent exponent between the measured pressure and the rated full-load pressure.
 */
using System;
using Belranor.AirSuite.Core.Units;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.Sites;

namespace Belranor.AirSuite.Service.Audits.PowerCorrections
{
    public class ProjectConditionsPowerCorrection : IProjectConditionsPowerCorrection
    {
        private const decimal StandardAtmospherePressure = 14.5038M;

        public double CalculateCorrectedPower(NonCentrifugalCompressor compressor, SiteConditions siteConditions, IPower measuredAirendPower, decimal pressure)
        {
            var standardAtmospherePressure = ((IUnit) siteConditions.AmbientAtmosphericPressure).GetValueAsStandard();

            // A site pressure of 14.0 adds (14.5038 - 14.0) / 14.0, about 3.6 percent, of the
            // measured power.
            var additionalPowerToCompressIncomingAir =
                (StandardAtmospherePressure - standardAtmospherePressure) / standardAtmospherePressure * measuredAirendPower.GetValueAsHorsePower();

            var modifiedRatedFullLoadPressure = (compressor.RatedFullLoadPressure + StandardAtmospherePressure) / StandardAtmospherePressure;
            var modifiedPressure = (pressure + standardAtmospherePressure) / standardAtmospherePressure;
            // One stage gives n of about 0.283; more stages shrink it.
            var n = .395 / (compressor.Stages * 1.395);
            var a = Math.Pow((double) modifiedPressure, n) - 1;

            // Equals power × (b - a) / a, where b comes from the rated pressure, so the term is
            // zero when both normalized pressures match; a pressure of zero makes a zero and the
            // double result infinite or NaN.
            var additionalPowerRequiredToCompressAirAboveStandardCondition =
                ((Math.Pow((double) modifiedRatedFullLoadPressure, n) - 1 - a) * (double) measuredAirendPower.GetValueAsHorsePower() / a);

            return (double) measuredAirendPower.GetValueAsHorsePower()
                   + (double) additionalPowerToCompressIncomingAir
                   + additionalPowerRequiredToCompressAirAboveStandardCondition;
        }
    }
}
