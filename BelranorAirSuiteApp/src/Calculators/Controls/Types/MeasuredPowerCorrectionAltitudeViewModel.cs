/*
 * Mirrors a MeasuredPowerCorrectionAltitude calculator for binding. Four unit inputs go to the
 * calculator through UpdateUnitInput and the stage count through UpdateNumericInput. Each is keyed
 * by its property name and sent only when Set reports a change. SetCalculator subscribes to the
 * calculator's events, seeds the five inputs from it and calculates once. OutputChanged then
 * copies four results into the output properties.
 */
namespace Belranor.AirSuite.App.Calculators.Controls.Types
{
    using Service.Models.Calculators;

    /// <summary>
    /// View model for the measured power correction for altitude calculator. SetCalculator must run
    /// before any input setter.
    /// </summary>
    public class MeasuredPowerCorrectionAltitudeViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Assigned only in SetCalculator. The input setters dereference it without a check.
        /// </summary>
        private MeasuredPowerCorrectionAltitude _calculator;

        #region Inputs

        private decimal _inputElevation;

        public decimal InputElevation
        {
            get => _inputElevation;
            set
            {
                // Set returns false for an unchanged value, so a repeat write such as 1200 over
                // 1200 sends nothing to the calculator.
                if (Set(ref _inputElevation, value))
                {
                    _calculator.UpdateUnitInput(nameof(InputElevation), value);
                }
            }
        }

        private decimal _inputMeasuredPower;

        public decimal InputMeasuredPower
        {
            get => _inputMeasuredPower;
            set
            {
                if (Set(ref _inputMeasuredPower, value))
                {
                    _calculator.UpdateUnitInput(nameof(InputMeasuredPower), value);
                }
            }
        }

        private decimal _inputMeasuredDischarge;

        public decimal InputMeasuredDischarge
        {
            get => _inputMeasuredDischarge;
            set
            {
                if (Set(ref _inputMeasuredDischarge, value))
                {
                    _calculator.UpdateUnitInput(nameof(InputMeasuredDischarge), value);
                }
            }
        }

        private decimal _inputRatedDischarge;

        public decimal InputRatedDischarge
        {
            get => _inputRatedDischarge;
            set
            {
                if (Set(ref _inputRatedDischarge, value))
                {
                    _calculator.UpdateUnitInput(nameof(InputRatedDischarge), value);
                }
            }
        }

        private decimal _inputStages;

        /// <summary>
        /// Stages is read from the calculator without .Value and sent through UpdateNumericInput
        /// rather than UpdateUnitInput.
        /// </summary>
        public decimal InputStages
        {
            get => _inputStages;
            set
            {
                if (Set(ref _inputStages, value))
                {
                    _calculator.UpdateNumericInput(nameof(InputStages), value);
                }
            }
        }

        #endregion

        #region Outputs

        private decimal _outputTotalCorrectedPower;

        public decimal OutputTotalCorrectedPower
        {
            get => _outputTotalCorrectedPower;
            set => Set(ref _outputTotalCorrectedPower, value);
        }

        private decimal _outputAmbientAtmosphericPressure;

        public decimal OutputAmbientAtmosphericPressure
        {
            get => _outputAmbientAtmosphericPressure;
            set => Set(ref _outputAmbientAtmosphericPressure, value);
        }

        private decimal _outputReducedInletCorrection;

        public decimal OutputReducedInletCorrection
        {
            get => _outputReducedInletCorrection;
            set => Set(ref _outputReducedInletCorrection, value);
        }

        private decimal _outputCompressionRatioCorrection;

        public decimal OutputCompressionRatioCorrection
        {
            get => _outputCompressionRatioCorrection;
            set => Set(ref _outputCompressionRatioCorrection, value);
        }

        #endregion

        #region Calculator Implementation

        /// <summary>
        /// The cast throws for any type other than MeasuredPowerCorrectionAltitude.
        /// </summary>
        public void SetCalculator(ICalculator calculator)
        {
            // The events are hooked before the inputs are seeded, so notifications raised while
            // the seeded values are pushed back already arrive here.
            _calculator = (MeasuredPowerCorrectionAltitude) calculator;
            _calculator.OutputChanged += OutputChanged;
            _calculator.InputChanged += InputChanged;

            // Each assignment goes through the setter. A value equal to the property's current one
            // (0 on a new instance) is skipped, and any other value is pushed back to the
            // calculator under the property's name.
            InputElevation = _calculator.InputElevation.Value;
            InputMeasuredPower = _calculator.InputMeasuredPower.Value;
            InputMeasuredDischarge = _calculator.InputMeasuredDischarge.Value;
            InputRatedDischarge = _calculator.InputRatedDischarge.Value;
            InputStages = _calculator.InputStages;

            // One calculation runs after seeding, and its results reach the output properties
            // through OutputChanged.
            _calculator.Calculate();
        }

        private void InputChanged(object sender, System.EventArgs eventArgs)
        {
            // Only elevation is read back when the calculator reports an input change. The other
            // four inputs keep the values last set from the view.
            InputElevation = _calculator.InputElevation.Value;
        }

        private void OutputChanged(object sender, System.EventArgs eventArgs)
        {
            // The output setters are plain Set calls, so an unchanged result raises no
            // PropertyChanged and nothing flows back to the calculator.
            OutputTotalCorrectedPower = _calculator.OutputTotalCorrectedPower.Value;
            OutputAmbientAtmosphericPressure = _calculator.OutputAmbientAtmosphericPressure.Value;
            OutputReducedInletCorrection = _calculator.OutputReducedInletCorrection.Value;
            OutputCompressionRatioCorrection = _calculator.OutputCompressionRatioCorrection.Value;
        }

        #endregion
    }
}
