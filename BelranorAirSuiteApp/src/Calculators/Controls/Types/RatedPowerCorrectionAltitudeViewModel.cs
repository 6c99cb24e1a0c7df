/*
 * Binds the inputs and results of a rated-power altitude correction calculator to a view.
 * SetCalculator attaches a RatedPowerCorrectionAltitude, subscribes to its InputChanged and
 * OutputChanged events, copies its inputs into the properties and runs Calculate. Results reported
 * through OutputChanged are copied into the output properties. Setters push changed values back to
 * the calculator, keyed by property name, and the tag properties build labels from the
 * calculator's current unit names.
 */
namespace Belranor.AirSuite.App.Calculators.Controls.Types
{
    using Service.Models.Calculators;

    public class RatedPowerCorrectionAltitudeViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Null until SetCalculator runs; every tag getter, and every setter given a changed value,
        /// reads or writes it.
        /// </summary>
        private RatedPowerCorrectionAltitude _calculator;

        public RatedPowerCorrectionAltitudeViewModel()
        {
        }

        #region Tag Calculations

        /// <summary>
        /// Each tag is its label text followed by the unit display name that the calculator returns
        /// for the property named in the string.
        /// </summary>
        public string InputElevationTag => $"Elevation ({_calculator.GetUnitDisplayName("InputElevation")})";

        public string InputStandardPowerTag => $"Standard Power ({_calculator.GetUnitDisplayName("InputStandardPower")})";

        public string InputRatedDischargeTag => $"Rated Discharge ({_calculator.GetUnitDisplayName("InputRatedDischarge")})";

        public string OutputTotalCorrectedPowerTag => $"Total Corrected Power ({_calculator.GetUnitDisplayName("OutputTotalCorrectedPower")})";

        /// <summary>
        /// Adds "a" only when the pressure unit displays exactly as "PSI", so with PSI the pressure
        /// tag reads "Ambient Atmospheric Pressure (PSIa)", and with any other unit nothing is
        /// appended.
        /// </summary>
        public string OutputPressureSuffix => _calculator.OutputAmbientAtmosphericPressure.UnitDisplayName == "PSI" ? "a" : string.Empty;

        public string OutputAmbientAtmosphericPressureTag => $"Ambient Atmospheric Pressure ({_calculator.GetUnitDisplayName("OutputAmbientAtmosphericPressure")}{OutputPressureSuffix})";

        public string OutputReducedInletCorrectionTag => $"Correction for Reduced Inlet ({_calculator.GetUnitDisplayName("OutputReducedInletCorrection")})";

        public string OutputCompressionRatioCorrectionTag => $"Correction for Compression Ratio ({_calculator.GetUnitDisplayName("OutputCompressionRatioCorrection")})";

        #endregion

        #region Inputs

        private decimal _inputElevation;

        public decimal InputElevation
        {
            get => _inputElevation;
            set
            {
                if (Set(ref _inputElevation, value))
                {
                    _calculator.UpdateUnitInput(nameof(InputElevation), value);
                }
            }
        }

        private decimal _inputStandardPower;

        public decimal InputStandardPower
        {
            get => _inputStandardPower;
            set
            {
                if (Set(ref _inputStandardPower, value))
                {
                    _calculator.UpdateUnitInput(nameof(InputStandardPower), value);
                }
            }
        }

        /// <summary>
        /// Backing field for InputRatedDischarge, whatever its name suggests.
        /// </summary>
        private decimal _inputRatedDischargeTag;

        public decimal InputRatedDischarge
        {
            get => _inputRatedDischargeTag;
            set
            {
                if (Set(ref _inputRatedDischargeTag, value))
                {
                    _calculator.UpdateUnitInput(nameof(InputRatedDischarge), value);
                }
            }
        }

        private decimal _inputStages;

        public decimal InputStages
        {
            get => _inputStages;
            set
            {
                if (Set(ref _inputStages, value))
                {
                    // Stages is a plain number on the calculator rather than a unit value, so it
                    // goes through UpdateNumericInput and is copied without .Value in
                    // SetCalculator.
                    _calculator.UpdateNumericInput(nameof(InputStages), value);
                }
            }
        }

        #endregion

        #region Outputs

        /// <summary>
        /// Outputs are filled by OutputChanged, yet their setters still pass any changed value to
        /// the calculator through UpdateUnitInput, keyed by property name.
        /// </summary>
        private decimal _outputTotalCorrectedPower;

        public decimal OutputTotalCorrectedPower
        {
            get => _outputTotalCorrectedPower;
            set
            {
                if (Set(ref _outputTotalCorrectedPower, value))
                {
                    _calculator.UpdateUnitInput(nameof(OutputTotalCorrectedPower), value);
                }
            }
        }

        private decimal _outputAmbientAtmosphericPressure;

        public decimal OutputAmbientAtmosphericPressure
        {
            get => _outputAmbientAtmosphericPressure;
            set
            {
                if (Set(ref _outputAmbientAtmosphericPressure, value))
                {
                    _calculator.UpdateUnitInput(nameof(OutputAmbientAtmosphericPressure), value);
                }
            }
        }

        private decimal _outputReducedInletCorrection;

        public decimal OutputReducedInletCorrection
        {
            get => _outputReducedInletCorrection;
            set
            {
                if (Set(ref _outputReducedInletCorrection, value))
                {
                    _calculator.UpdateUnitInput(nameof(OutputReducedInletCorrection), value);
                }
            }
        }

        private decimal _outputCompressionRatioCorrection;

        public decimal OutputCompressionRatioCorrection
        {
            get => _outputCompressionRatioCorrection;
            set
            {
                if (Set(ref _outputCompressionRatioCorrection, value))
                {
                    _calculator.UpdateUnitInput(nameof(OutputCompressionRatioCorrection), value);
                }
            }
        }

        #endregion

        #region Calculator Implementation

        public void SetCalculator(ICalculator calculator)
        {
            // The cast throws InvalidCastException for any other ICalculator.
            _calculator = (RatedPowerCorrectionAltitude) calculator;
            // Handlers are attached before the inputs are copied and before Calculate, so any
            // OutputChanged raised while copying or by Calculate reaches the output properties.
            _calculator.OutputChanged += OutputChanged;
            _calculator.InputChanged += InputChanged;

            // Each copy goes through its setter, which sends the value back to the calculator only
            // when it differs from this view model's current value.
            InputElevation = _calculator.InputElevation.Value;
            InputStandardPower = _calculator.InputStandardPower.Value;
            InputRatedDischarge = _calculator.InputRatedDischarge.Value;
            InputStages = _calculator.InputStages;

            _calculator.Calculate();
        }

        /// <summary>
        /// Only elevation is re-read here; other inputs the calculator changes are not refreshed by
        /// this handler.
        /// </summary>
        private void InputChanged(object sender, System.EventArgs eventArgs)
        {
            InputElevation = _calculator.InputElevation.Value;
        }

        /// <summary>
        /// Each result passes through its setter, so PropertyChanged is raised only for outputs
        /// whose value actually changed.
        /// </summary>
        private void OutputChanged(object sender, System.EventArgs eventArgs)
        {
            OutputTotalCorrectedPower = _calculator.OutputTotalCorrectedPower.Value;
            OutputAmbientAtmosphericPressure = _calculator.OutputAmbientAtmosphericPressure.Value;
            OutputReducedInletCorrection = _calculator.OutputReducedInletCorrection.Value;
            OutputCompressionRatioCorrection = _calculator.OutputCompressionRatioCorrection.Value;
        }

        #endregion
    }
}
