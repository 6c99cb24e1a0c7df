/*
 * Provides the altitude corrections to compressor power. It checks inputs, computes two power
 * corrections, and combines them in either direction. Ambient pressure for an elevation comes from
 * the injected ambient pressure calculator. That pressure feeds CalculateReducedInletCorrection
 * and CalculateCompressionRatioCorrection. Their results are then added to a standard power by
 * CalculateActualPower, or subtracted from a measured power by
 * CalculateEquivalentRatedPowerAtStandardElevation.
 */
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using System;

namespace Belranor.AirSuite.Service.Services.Calculators
{
    public class PowerCorrectionForAltitudeHelper : IPowerCorrectionForAltitudeHelper
    {
        private readonly IAmbientPressureCalculator _ambientPressureCalculator;

        public PowerCorrectionForAltitudeHelper(IAmbientPressureCalculator ambientPressureCalculator)
        {
            _ambientPressureCalculator = ambientPressureCalculator;
        }

        /// <summary>
        /// Checks inputs for the standard-power case. Elevation is checked in standard units, while
        /// power and pressure are checked on their raw Value in whatever unit they carry.
        /// </summary>
        public bool IsValid(IDistance inputElevation, IPower inputStandardPower, IPressure inputRatedDischarge, decimal inputStages)
        {
            return IsValidElevation(inputElevation.GetValueAsStandard()) &&
                   IsValidPower(inputStandardPower.Value) &&
                   IsValidPressure(inputRatedDischarge.Value) &&
                   IsValidStages(inputStages);
        }

        /// <summary>
        /// Same checks for the measured-power case, adding the measured discharge pressure.
        /// </summary>
        public bool IsValid(IDistance inputElevation, IPower inputMeasuredPower, IPressure inputMeasuredDischarge, IPressure inputRatedDischarge, decimal inputStages)
        {
            return IsValidElevation(inputElevation.GetValueAsStandard()) &&
                   IsValidPower(inputMeasuredPower.Value) &&
                   IsValidPressure(inputMeasuredDischarge.Value) &&
                   IsValidPressure(inputRatedDischarge.Value) &&
                   IsValidStages(inputStages);
        }

        private bool IsValidElevation(decimal elevation)
        {
            // Inclusive range 0 to 15000 in the distance type's standard unit; negative elevations
            // are rejected.
            return elevation >= 0 && elevation <= 15000;
        }

        private bool IsValidPower(decimal power)
        {
            return power > 0;
        }

        private bool IsValidPressure(decimal pressure)
        {
            return pressure > 0;
        }

        private bool IsValidStages(decimal stages)
        {
            return stages > 0;
        }

        /// <summary>
        /// Result keeps the unit of standardPower, and the correction values are added as raw
        /// numbers. The corrections are computed from a copy of a power, so they normally share its
        /// unit.
        /// </summary>
        public IPower CalculateActualPower(IPower standardPower, IPower reducedInletCorrection, IPower compressionRatioCorrection)
        {
            var actualPower = standardPower.Copy();
            actualPower.Value = standardPower.Value + reducedInletCorrection.Value + compressionRatioCorrection.Value;
            return actualPower;
        }

        /// <summary>
        /// Inverse of CalculateActualPower: the same two corrections are subtracted instead of
        /// added.
        /// </summary>
        public IPower CalculateEquivalentRatedPowerAtStandardElevation(IPower measuredPower, IPower reducedInletCorrection, IPower compressionRatioCorrection)
        {
            var equivalentRatedPowerAtStandardElevation = measuredPower.Copy();
            equivalentRatedPowerAtStandardElevation.Value = measuredPower.Value - reducedInletCorrection.Value - compressionRatioCorrection.Value;
            return equivalentRatedPowerAtStandardElevation;
        }

        public decimal CalculateAmbientAtmosphericPressure(IDistance inputElevation)
        {
            return _ambientPressureCalculator.CalculateAmbientAtmosphericPressure(inputElevation);
        }

        public IPower CalculateReducedInletCorrection(decimal ambientPressurePsi, IPower power)
        {
            var reducedInletCorrection = power.Copy();
            // Correction is −(standard − ambient) / ambient × power. Example: if standard pressure
            // is 1.25 times ambient, the factor is −0.25, so a power of 100 gives −25. At standard
            // elevation the result is 0.
            reducedInletCorrection.Value = -1 * (Standards.StandardAtmosphericPressure - ambientPressurePsi) / ambientPressurePsi * reducedInletCorrection.Value;
            return reducedInletCorrection;
        }

        public IPower CalculateCompressionRatioCorrection(decimal ambientPressurePsi, IPressure averagePressure, IPressure ratedPressure, IPower power, decimal numericStages, string compressorType)
        {
            // For the three lubricated compressor types, an average pressure below 40 in standard
            // units is raised to 40. This changes the averagePressure object the caller passed in,
            // not a copy.
            if (averagePressure.GetValueAsStandard() < 40)
            {
                if (compressorType == "Lubricated Rotary Vane" ||
                    compressorType == "Single Stage Lubricated Rotary Screw" ||
                    compressorType == "Two Stage Lubricated Rotary Screw")
                {
                    // The 40 is in standard units, as in the test above, and is converted to the
                    // object's own unit.
                    averagePressure.SetValueFromStandard(40);
                }
            }

            // Convert.ToInt32 rounds a fractional stage count to the nearest integer, with ties
            // going to the even number.
            var numberOfStages = Convert.ToInt32(numericStages);
            // Absolute pressure ratio at rated conditions: rated gauge pressure plus standard
            // atmosphere, divided by standard atmosphere.
            var term1 = (ratedPressure.GetValueAsStandard() + Standards.StandardAtmosphericPressure) / Standards.StandardAtmosphericPressure;
            // Absolute pressure ratio at average conditions, taken against the site's ambient
            // pressure rather than the standard one.
            var term2 = (averagePressure.GetValueAsStandard() + ambientPressurePsi) / ambientPressurePsi;

            var ratio = term1 / term2;

            // Caps the rated-to-average ratio at 3 by raising term2. Example: term1 = 9 and term2
            // = 2 give a ratio of 4.5, so term2 becomes 3.
            if (ratio > 3)
            {
                term2 = term1 / 3.0m;
            }

            // Each term is raised to 0.395 / (1.395 × stages) and reduced by 1. More stages give a
            // smaller exponent and so a smaller value.
            var VplAtRatedConditions = Math.Pow((double)term1, 0.395 / (numberOfStages * 1.395)) - 1.0;
            var VplAtAverageConditions = Math.Pow((double)term2, 0.395 / (numberOfStages * 1.395)) - 1.0;
            var compressionRatioCorrection = power.Copy();

            // Correction = (Vavg − Vrated) / Vavg × power. It is negative when the average ratio
            // is below the rated one. If term2 is exactly 1, Vavg is 0: the double division yields
            // NaN or infinity, and the cast to decimal throws OverflowException.
            var limitAmount = (decimal)((VplAtAverageConditions - VplAtRatedConditions) / VplAtAverageConditions) * power.Value;

            compressionRatioCorrection.Value = limitAmount;
            return compressionRatioCorrection;
        }

        /// <summary>
        /// Same formula as the overload above, but without the 40 floor for lubricated types and
        /// without the cap of 3 on the ratio.
        /// </summary>
        public IPower CalculateCompressionRatioCorrection(decimal ambientPressurePsi, IPressure averagePressure, IPressure ratedPressure, IPower power, decimal numericStages)
        {
            var numberOfStages = Convert.ToInt32(numericStages);
            var term1 = (ratedPressure.GetValueAsStandard() + Standards.StandardAtmosphericPressure) / Standards.StandardAtmosphericPressure;
            var term2 = (averagePressure.GetValueAsStandard() + ambientPressurePsi) / ambientPressurePsi;
            var vplAtRatedConditions = Math.Pow((double)term1, 0.395 / (numberOfStages * 1.395)) - 1.0;
            var vplAtAverageConditions = Math.Pow((double)term2, 0.395 / (numberOfStages * 1.395)) - 1.0;
            var compressionRatioCorrection = power.Copy();

            compressionRatioCorrection.Value = (decimal)((vplAtAverageConditions - vplAtRatedConditions) / vplAtAverageConditions) * power.Value;
            return compressionRatioCorrection;
        }
    }
}
