/*
 * Mirrors an AcfmToScfm calculator for binding. Each input property pushes a changed value into
 * the calculator under its own property name. The calculator's InputChanged and OutputChanged
 * events copy its values back into the properties. SetCalculator wires those events, seeds the
 * inputs from the calculator and runs Calculate once. Inputs flow from the view to the calculator
 * through the setters, while results reach the output properties only through OutputChanged.
 */
namespace Belranor.AirSuite.App.Calculators.Controls.Types
{
    using Service.Models.Calculators;

    /// <summary>
    /// View model for the ACFM to SCFM calculator, the reverse of ScfmToAcfmViewModel.
    /// SetCalculator must run first.
    /// </summary>
    public class AcfmToScfmViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Assigned in SetCalculator. The input setters use it without a null check, which is why
        /// the ordering in the class summary matters.
        /// </summary>
        private AcfmToScfm _calculator;

        public AcfmToScfmViewModel()
        {
        }

        public decimal InputRequiredActualFlow
        {
            get => _requiredAcfm;
            set
            {
                // Set returns true only when the value actually differs, so writing the same flow
                // twice pushes it to the calculator once. The key is
                // nameof(InputRequiredActualFlow), so renaming this property changes the name that
                // UpdateUnitInput receives.
                if (Set(ref _requiredAcfm, value))
                {
                    _calculator.UpdateUnitInput(nameof(InputRequiredActualFlow), value);
                }
            }
        }

        private decimal _requiredAcfm;

        public decimal InputAmbientTemperature
        {
            get => _ambientTemperature;
            set
            {
                if (Set(ref _ambientTemperature, value))
                {
                    _calculator.UpdateUnitInput(nameof(InputAmbientTemperature), value);
                }
            }
        }

        private decimal _ambientTemperature;

        public decimal InputElevation
        {
            get => _elevation;
            set
            {
                if (Set(ref _elevation, value))
                {
                    _calculator.UpdateUnitInput(nameof(InputElevation), value);
                }
            }
        }

        private decimal _elevation;

        public decimal InputInletFilterPressureDrop
        {
            get => _inletFilterPressureDrop;
            set
            {
                if (Set(ref _inletFilterPressureDrop, value))
                {
                    _calculator.UpdateUnitInput(nameof(InputInletFilterPressureDrop), value);
                }
            }
        }

        private decimal _inletFilterPressureDrop;

        /// <summary>
        /// Humidity is unitless and goes through UpdateNumericInput.
        /// </summary>
        public decimal InputAmbientRelativeHumidity
        {
            get => _ambientRelativeHumidity;
            set
            {
                if (Set(ref _ambientRelativeHumidity, value))
                {
                    _calculator.UpdateNumericInput(nameof(InputAmbientRelativeHumidity), value);
                }
            }
        }

        private decimal _ambientRelativeHumidity;

        /// <summary>
        /// Outputs are display-only and are never pushed back to the calculator.
        /// </summary>
        public decimal OutputRequiredStandardFlow
        {
            get => _outputRequiredStandardFlow;
            set => Set(ref _outputRequiredStandardFlow, value);
        }

        private decimal _outputRequiredStandardFlow;

        public decimal OutputAmbientAtmosphericPressure
        {
            get => _outputAmbientAtmosphericPressure;
            set => Set(ref _outputAmbientAtmosphericPressure, value);
        }

        private decimal _outputAmbientAtmosphericPressure;

        public decimal OutputInletFilterPressureDrop
        {
            get => _outputInletFilterPressureDrop;
            set => Set(ref _outputInletFilterPressureDrop, value);
        }

        private decimal _outputInletFilterPressureDrop;

        public decimal OutputAmbientSaturatedVaporPressure
        {
            get => _outputAmbientSaturatedVaporPressure;
            set => Set(ref _outputAmbientSaturatedVaporPressure, value);
        }

        private decimal _outputAmbientSaturatedVaporPressure;

        /// <summary>
        /// The cast throws for any type other than AcfmToScfm.
        /// </summary>
        public void SetCalculator(ICalculator calculator)
        {
            // The handlers are attached before the seeding below, so any events the calculator
            // raises while its own values are written back already reach this view model.
            _calculator = (AcfmToScfm) calculator;
            _calculator.OutputChanged += OutputChanged;
            _calculator.InputChanged += InputChanged;

            // Each assignment runs through the setter. A value that differs from the property's
            // current one is pushed back to the calculator. Example: a fresh instance holds 0 for
            // elevation and the calculator holds 500, so Set succeeds and UpdateUnitInput runs
            // with the key InputElevation and the value 500.
            InputRequiredActualFlow = _calculator.InputRequiredActualFlow.Value;
            InputAmbientTemperature = _calculator.InputAmbientTemperature.Value;
            InputElevation = _calculator.InputElevation.Value;
            InputInletFilterPressureDrop = _calculator.InputInletFilterPressureDrop.Value;
            // Humidity is read without .Value, unlike the four unit inputs above.
            InputAmbientRelativeHumidity = _calculator.InputAmbientRelativeHumidity;

            // Runs one calculation after all five inputs are in place. The results arrive in the
            // output properties only through OutputChanged.
            _calculator.Calculate();
        }

        /// <summary>
        /// The Set guard makes the write-back to the calculator a no-op for unchanged values, which
        /// prevents a feedback loop.
        /// </summary>
        private void InputChanged(object sender, System.EventArgs eventArgs)
        {
            // Refreshes four inputs. The required actual flow is not read back here, so it keeps
            // whatever the view last set.
            InputAmbientTemperature = _calculator.InputAmbientTemperature.Value;
            InputElevation = _calculator.InputElevation.Value;
            InputInletFilterPressureDrop = _calculator.InputInletFilterPressureDrop.Value;
            InputAmbientRelativeHumidity = _calculator.InputAmbientRelativeHumidity;
        }

        private void OutputChanged(object sender, System.EventArgs eventArgs)
        {
            // Copies the four results. The calculator's OutputRequiredScfm feeds
            // OutputRequiredStandardFlow.
            OutputRequiredStandardFlow = _calculator.OutputRequiredScfm.Value;
            OutputAmbientAtmosphericPressure = _calculator.OutputAmbientAtmosphericPressure.Value;
            OutputInletFilterPressureDrop = _calculator.OutputInletFilterPressureDrop.Value;
            OutputAmbientSaturatedVaporPressure = _calculator.OutputAmbientSaturatedVaporPressure.Value;
        }
    }
}
