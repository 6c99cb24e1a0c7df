/*
 * Binds a storage-sizing form to a StorageSizingKnownVolume calculator, following the same pattern
 * as the actual-to-standard view model. SetCalculator casts and stores the calculator, subscribes
 * to its events, seeds the inputs, then calls Calculate. Changed inputs are forwarded with
 * hard-coded string keys, and results come back through OutputChanged. Unlike the other view
 * model, this calculator exposes plain decimals, so no .Value is read.
 */
namespace Belranor.AirSuite.App.Calculators.Controls.Types
{
    using EventArgs = System.EventArgs;
    using System;
    using GongSolutions.Wpf.DragDrop;
    using Service.Models.Calculators;
    using GalaSoft.MvvmLight.Command;

    public class StorageSizingKnownVolumeViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Stays null until SetCalculator runs, so the input setters cannot be used before then.
        /// </summary>
        private StorageSizingKnownVolume _calculator;

        private decimal _requiredStandardFlow;
        public decimal RequiredStandardFlow {
            get { return _requiredStandardFlow; }
            set {
                if(Set(ref _requiredStandardFlow, value)) {
                    // The literal key must match the name the calculator expects. Because this is
                    // a literal string rather than nameof, renaming the property leaves the key
                    // unchanged.
                    _calculator.UpdateUnitInput("RequiredStandardFlow", value);
                }
            }
        }

        private decimal _ambientTemperature;
        public decimal AmbientTemperature {
            get { return _ambientTemperature; }
            set {
                if(Set(ref _ambientTemperature, value)) {
                    _calculator.UpdateUnitInput("AmbientTemperature", value);
                }
            }
        }

        private decimal _elevation;
        public decimal Elevation {
            get { return _elevation; }
            set {
                if (Set(ref _elevation, value)) {
                    _calculator.UpdateUnitInput("Elevation", value);
                }
            }
        }

        private decimal _inletFilterPressureDrop;
        public decimal InletFilterPressureDrop {
            get { return _inletFilterPressureDrop; }
            set {
                if (Set(ref _inletFilterPressureDrop, value)) {
                    _calculator.UpdateUnitInput("InletFilterPressureDrop", value);
                }
            }
        }

        private decimal _ambientRelativeHumidity;
        public decimal AmbientRelativeHumidity {
            get { return _ambientRelativeHumidity; }
            set {
                if (Set(ref _ambientRelativeHumidity, value)) {
                    // Humidity is forwarded through UpdateUnitInput here, whereas the
                    // actual-to-standard view model uses UpdateNumericInput.
                    _calculator.UpdateUnitInput("AmbientRelativeHumidity", value);
                }
            }
        }

        private decimal _outputRequiredActualFlow;
        public decimal OutputRequiredActualFlow {
            get { return _outputRequiredActualFlow; }
            set {
                // Output setters only store and raise PropertyChanged on a change.
                Set(ref _outputRequiredActualFlow, value);
            }
        }

        private decimal _outputAmbientAtmosphericPressure;
        public decimal OutputAmbientAtmosphericPressure {
            get { return _outputAmbientAtmosphericPressure; }
            set {
                Set(ref _outputAmbientAtmosphericPressure, value);
            }
        }

        private decimal _outputInletFilterPressureDrop;
        public decimal OutputInletFilterPressureDrop {
            get { return _outputInletFilterPressureDrop; }
            set {
                Set(ref _outputInletFilterPressureDrop, value);
            }
        }

        private decimal _outputAmbientSaturatedVaporPressure;
        public decimal OutputAmbientSaturatedVaporPressure {
            get { return _outputAmbientSaturatedVaporPressure; }
            set {
                Set(ref _outputAmbientSaturatedVaporPressure, value);
            }
        }

        public void SetCalculator(ICalculator calculator)
        {
            // Any other calculator type throws InvalidCastException.
            _calculator = (StorageSizingKnownVolume) calculator;
            _calculator.OutputChanged += OutputChanged;
            _calculator.InputChanged += InputChanged;

            // The calculator's InputRequiredScfm feeds the RequiredStandardFlow property. Each
            // assignment that differs from the stored value calls back into the calculator, and
            // matching values stop any re-entry from InputChanged.
            RequiredStandardFlow = _calculator.InputRequiredScfm;
            AmbientTemperature = _calculator.InputAmbientTemperature;
            Elevation = _calculator.InputElevation;
            InletFilterPressureDrop = _calculator.InputInletFilterPressureDrop;
            AmbientRelativeHumidity = _calculator.InputAmbientRelativeHumidity;

            // Calculate runs after subscription, so its OutputChanged populates the result
            // properties.
            _calculator.Calculate();
        }

        /// <summary>
        /// Only temperature, elevation and humidity are refreshed from the calculator. The flow and
        /// filter-drop properties keep whatever the view model last held.
        /// </summary>
        private void InputChanged(object sender, EventArgs eventArgs)
        {
            AmbientTemperature = _calculator.InputAmbientTemperature;
            Elevation = _calculator.InputElevation;
            AmbientRelativeHumidity = _calculator.InputAmbientRelativeHumidity;
        }

        private void OutputChanged(object sender, EventArgs eventArgs)
        {
            // The calculator's OutputRequiredAcfm maps to OutputRequiredActualFlow.
            OutputRequiredActualFlow = _calculator.OutputRequiredAcfm;
            OutputAmbientAtmosphericPressure = _calculator.OutputAmbientAtmosphericPressure;
            OutputInletFilterPressureDrop = _calculator.OutputInletFilterPressureDrop;
            OutputAmbientSaturatedVaporPressure = _calculator.OutputAmbientSaturatedVaporPressure;
        }
    }
}
