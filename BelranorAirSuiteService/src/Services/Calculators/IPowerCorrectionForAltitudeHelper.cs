/*
 * Declares the steps of an altitude power correction. Ambient pressure comes from elevation and
 * feeds both the reduced-inlet correction and the compression-ratio correction. Those two IPower
 * corrections then combine with a standard power into an actual power, or with a measured power
 * into an equivalent rated power at standard elevation.
 */
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Temperature;
using Belranor.AirSuite.Core.Units.Power;

namespace Belranor.AirSuite.Service.Services.Calculators
{
    public interface IPowerCorrectionForAltitudeHelper
    {
        /// <summary>
        /// The two IsValid overloads match the two directions: a standard power with rated
        /// discharge, or a measured power with both measured and rated discharge.
        /// </summary>
        bool IsValid(IDistance inputElevation, IPower inputStandardPower, IPressure inputRatedDischarge, decimal inputStages);

        bool IsValid(IDistance inputElevation, IPower inputMeasuredPower, IPressure inputMeasuredDischarge, IPressure inputRatedDischarge, decimal inputStages);

        IPower CalculateActualPower(IPower standardPower, IPower reducedInletCorrection, IPower compressionRatioCorrection);

        IPower CalculateEquivalentRatedPowerAtStandardElevation(IPower measuredPower, IPower reducedInletCorrection, IPower compressionRatioCorrection);

        decimal CalculateAmbientAtmosphericPressure(IDistance inputElevation);

        IPower CalculateReducedInletCorrection(decimal ambientPressurePsi, IPower power);

        IPower CalculateCompressionRatioCorrection(decimal ambientPressurePsi, IPressure averagePressure, IPressure ratedPressure, IPower power, decimal numericStages, string compressorType);

        IPower CalculateCompressionRatioCorrection(decimal ambientPressurePsi, IPressure averagePressure, IPressure ratedPressure, IPower power, decimal numericStages); 
    }
}
