/*
 * Binds a form's editable inputs and read-only results to an ActualToStandard calculator.
 * SetCalculator must run first, because each input setter passes its value to the calculator
 * through the _calculator field. Input setters forward a value only when MvvmLight's Set reports a
 * change, keyed by the property name. Results arrive only through the calculator's OutputChanged
 * event. Unit labels are built on every read from the calculator's current units.
 */
namespace Belranor.AirSuite.App.Calculators.Controls.Types
{
    using EventArgs = System.EventArgs;
    using System;
    using GongSolutions.Wpf.DragDrop;
    using Service.Models.Calculators;
    using GalaSoft.MvvmLight.Command;

    public class ActualToStandardViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Holds the cast calculator. It stays null until SetCalculator runs.
        /// </summary>
        private ActualToStandard _calculator;

        private decimal _requiredActualFlow;
        public decimal InputRequiredActualFlow {
            get { return _requiredActualFlow; }
            set {
                // Set returns true only when the value differs. An unchanged value therefore
                // neither raises PropertyChanged nor calls the calculator again.
                if(Set(ref _requiredActualFlow, value)) {
                    // The key is the property's own name via nameof. Renaming the property changes
                    // the key the calculator receives.
                    _calculator.UpdateUnitInput(nameof(InputRequiredActualFlow), value);
                }
            }
        }

        public string AmbientTemperatureTag => "Ambient Temperature (" + _calculator.InputAmbientTemperature.UnitDisplayName + ")";

        private decimal _ambientTemperature;
        public decimal InputAmbientTemperature {
            get { return _ambientTemperature; }
            set {
                if(Set(ref _ambientTemperature, value)) {
                    _calculator.UpdateUnitInput(nameof(InputAmbientTemperature), value);
                }
            }
        }

        public string ElevationTag => "Elevation (" + _calculator.InputElevation.UnitDisplayName + ")";

        private decimal _elevation;
        public decimal InputElevation {
            get { return _elevation; }
            set {
                if (Set(ref _elevation, value)) {
                    _calculator.UpdateUnitInput(nameof(InputElevation), value);
                }
            }
        }

        private decimal _inletFilterPressureDrop;
        public decimal InputInletFilterPressureDrop {
            get { return _inletFilterPressureDrop; }
            set {
                if (Set(ref _inletFilterPressureDrop, value)) {
                    _calculator.UpdateUnitInput(nameof(InputInletFilterPressureDrop), value);
                }
            }
        }

        private decimal _ambientRelativeHumidity;
        public decimal InputAmbientRelativeHumidity {
            get { return _ambientRelativeHumidity; }
            set {
                if (Set(ref _ambientRelativeHumidity, value)) {
                    // Humidity goes to UpdateNumericInput rather than UpdateUnitInput. It is read
                    // back as a plain decimal, without .Value, so the calculator holds it without
                    // a unit.
                    _calculator.UpdateNumericInput(nameof(InputAmbientRelativeHumidity), value);
                }
            }
        }

        private decimal _outputRequiredStandardFlow;
        public decimal OutputRequiredStandardFlow {
            get { return _outputRequiredStandardFlow; }
            set {
                // Output setters only store and notify. Nothing is written back to the calculator.
                Set(ref _outputRequiredStandardFlow, value);
            }
        }

        /// <summary>
        /// Appends "a" only when the unit shows exactly "PSI". For example, "PSI" yields "(PSIa)"
        /// in the tags below, while any other unit gets no suffix.
        /// </summary>
        public string OutputPressureSuffix => _calculator.OutputAmbientAtmosphericPressure.UnitDisplayName == "PSI" ? "a" : string.Empty;

        public string OutputAmbientAtmosphericPressureTag => "Calc. Ambient Atmospheric Pressure (" + _calculator.OutputAmbientAtmosphericPressure.UnitDisplayName + OutputPressureSuffix + ")";
        private decimal _outputAmbientAtmosphericPressure;
        public decimal OutputAmbientAtmosphericPressure {
            get { return _outputAmbientAtmosphericPressure; }
            set {
                Set(ref _outputAmbientAtmosphericPressure, value);
            }
        }

        public string OutputInletFilterPressureDropTag => "Calc. Inlet Filter P. Drop (" + _calculator.OutputInletFilterPressureDrop.UnitDisplayName + OutputPressureSuffix + ")";
        private decimal _outputInletFilterPressureDrop;
        public decimal OutputInletFilterPressureDrop {
            get { return _outputInletFilterPressureDrop; }
            set {
                Set(ref _outputInletFilterPressureDrop, value);
            }
        }

        public string OutputAmbientSaturatedVaporPressureTag => "Calc. Ambient Saturated Vapor P. (" + _calculator.OutputAmbientSaturatedVaporPressure.UnitDisplayName + OutputPressureSuffix + ")";
        private decimal _outputAmbientSaturatedVaporPressure;
        public decimal OutputAmbientSaturatedVaporPressure {
            get { return _outputAmbientSaturatedVaporPressure; }
            set {
                Set(ref _outputAmbientSaturatedVaporPressure, value);
            }
        }

        public void SetCalculator(ICalculator calculator)
        {
            // Throws InvalidCastException if given any other calculator type.
            _calculator = (ActualToStandard) calculator;
            // Both handlers are attached before the inputs are copied. Events raised while
            // seeding, and by Calculate, therefore already reach this view model.
            _calculator.OutputChanged += OutputChanged;
            _calculator.InputChanged += InputChanged;
            // Each assignment goes through the setter, so a value that differs from the default
            // zero is sent straight back to the calculator. If the calculator then raises
            // InputChanged, the handler's assignments match what is stored, so Set returns false
            // and the exchange stops.
            InputRequiredActualFlow = _calculator.InputRequiredActualFlow.Value;
            InputAmbientTemperature = _calculator.InputAmbientTemperature.Value;
            InputElevation = _calculator.InputElevation.Value;
            InputInletFilterPressureDrop = _calculator.InputInletFilterPressureDrop.Value;
            InputAmbientRelativeHumidity = _calculator.InputAmbientRelativeHumidity;
            // Any OutputChanged raised here fills the output properties through the handler
            // subscribed above.
            _calculator.Calculate();
        }

        /// <summary>
        /// Copies the calculator's ambient temperature, elevation, filter drop and humidity back
        /// into the bound properties. The required actual flow is not re-read here.
        /// </summary>
        private void InputChanged(object sender, EventArgs e)
        {
            InputAmbientTemperature = _calculator.InputAmbientTemperature.Value;
            InputElevation = _calculator.InputElevation.Value;
            InputInletFilterPressureDrop = _calculator.InputInletFilterPressureDrop.Value;
            InputAmbientRelativeHumidity = _calculator.InputAmbientRelativeHumidity;
        }

        private void OutputChanged(object sender, EventArgs eventArgs)
        {
            OutputRequiredStandardFlow = _calculator.OutputRequiredStandardFlow.Value;
            OutputAmbientAtmosphericPressure = _calculator.OutputAmbientAtmosphericPressure.Value;
            OutputInletFilterPressureDrop = _calculator.OutputInletFilterPressureDrop.Value;
            OutputAmbientSaturatedVaporPressure = _calculator.OutputAmbientSaturatedVaporPressure.Value;
        }
    }
}
