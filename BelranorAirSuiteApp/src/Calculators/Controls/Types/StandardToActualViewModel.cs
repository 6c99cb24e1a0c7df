/*
 * Binds a StandardToActual calculator's inputs, results and unit labels to a view. SetCalculator
 * casts and attaches the calculator, subscribes to its InputChanged and OutputChanged events,
 * copies its inputs in through the setters and runs Calculate. Input setters forward changed
 * values to the calculator, keyed by property name. Output setters only store and notify, and
 * OutputChanged fills them. The tag properties read the calculator's unit names on every get.
 */
namespace Belranor.AirSuite.App.Calculators.Controls.Types
{
    using Service.Models.Calculators;

    public class StandardToActualViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Null until SetCalculator runs; tag getters and input setters given a changed value
        /// dereference it.
        /// </summary>
        private StandardToActual _calculator;
  
        /// <summary>
        /// InputChanged refreshes required standard flow along with the other inputs, so a change the
        /// calculator makes to it reaches the view.
        /// </summary>
        public decimal InputRequiredStandardFlow
        {
            get => _requiredStandardFlow;
            set
            {
                if (Set(ref _requiredStandardFlow, value))
                {
                    _calculator.UpdateUnitInput(nameof(InputRequiredStandardFlow), value);
                }
            }
        }

        private decimal _requiredStandardFlow;

        /// <summary>
        /// Nothing in this class raises PropertyChanged for the tags, so a view shows a new unit
        /// name only when it reads the tag again.
        /// </summary>
        public string AmbientTemperatureTag => $"Ambient Temperature ({_calculator.InputAmbientTemperature.UnitDisplayName})";
  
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

        public string ElevationTag => $"Elevation ({_calculator.InputElevation.UnitDisplayName})";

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

        public decimal InputAmbientRelativeHumidity
        {
            get => _ambientRelativeHumidity;
            set
            {
                if (Set(ref _ambientRelativeHumidity, value))
                {
                    // Relative humidity is a plain number on the calculator, so it goes through
                    // UpdateNumericInput and is read without .Value.
                    _calculator.UpdateNumericInput(nameof(InputAmbientRelativeHumidity), value);
                }
            }
        }

        private decimal _ambientRelativeHumidity;

        /// <summary>
        /// Output setters only store the value and notify the view; nothing is written back to the
        /// calculator.
        /// </summary>
        public decimal OutputRequiredActualFlow
        {
            get => _outputRequiredActualFlow;
            set => Set(ref _outputRequiredActualFlow, value);
        }

        private decimal _outputRequiredActualFlow;

        /// <summary>
        /// One suffix serves all three pressure tags and depends only on the atmospheric pressure
        /// unit: when that unit displays as "PSI", the filter drop and vapor pressure tags also get
        /// "a", whatever their own unit shows.
        /// </summary>
        public string OutputPressureSuffix => _calculator.OutputAmbientAtmosphericPressure.UnitDisplayName == "PSI" ? "a" : string.Empty;

        public string OutputAmbientAtmosphericPressureTag => $"Calc. Ambient Atmospheric Pressure ({_calculator.OutputAmbientAtmosphericPressure.UnitDisplayName}{OutputPressureSuffix})";

        public decimal OutputAmbientAtmosphericPressure
        {
            get => _outputAmbientAtmosphericPressure;
            set => Set(ref _outputAmbientAtmosphericPressure, value);
        }

        private decimal _outputAmbientAtmosphericPressure;

        public string OutputInletFilterPressureDropTag => $"Calc. Inlet Filter P. Drop ({_calculator.OutputInletFilterPressureDrop.UnitDisplayName}{OutputPressureSuffix})";

        public decimal OutputInletFilterPressureDrop
        {
            get => _outputInletFilterPressureDrop;
            set => Set(ref _outputInletFilterPressureDrop, value);
        }

        private decimal _outputInletFilterPressureDrop;

        public string OutputAmbientSaturatedVaporPressureTag => $"Calc. Ambient Saturated Vapor P. ({_calculator.OutputAmbientSaturatedVaporPressure.UnitDisplayName}{OutputPressureSuffix})";

        public decimal OutputAmbientSaturatedVaporPressure
        {
            get => _outputAmbientSaturatedVaporPressure;
            set => Set(ref _outputAmbientSaturatedVaporPressure, value);
        }

        private decimal _outputAmbientSaturatedVaporPressure;

        public void SetCalculator(ICalculator calculator)
        {
            // Throws InvalidCastException for any calculator other than StandardToActual.
            _calculator = (StandardToActual) calculator;
            // Subscribed before the inputs are copied and Calculate runs, so outputs produced
            // during those steps reach the bound properties.
            _calculator.OutputChanged += OutputChanged;
            _calculator.InputChanged += InputChanged;

            // Each setter forwards its value to the calculator only when it differs from this view
            // model's copy, so values already equal are not resent.
            InputRequiredStandardFlow = _calculator.InputRequiredStandardFlow.Value;
            InputAmbientTemperature = _calculator.InputAmbientTemperature.Value;
            InputElevation = _calculator.InputElevation.Value;
            InputInletFilterPressureDrop = _calculator.InputInletFilterPressureDrop.Value;
            InputAmbientRelativeHumidity = _calculator.InputAmbientRelativeHumidity;

            _calculator.Calculate();
        }

        /// <summary>
        /// A value re-read here passes through its setter, which sends it back to the calculator
        /// only if it differs from the view model's copy.
        /// </summary>
        private void InputChanged(object sender, System.EventArgs e)
        {
            InputRequiredStandardFlow = _calculator.InputRequiredStandardFlow.Value;
            InputAmbientTemperature = _calculator.InputAmbientTemperature.Value;
            InputElevation = _calculator.InputElevation.Value;
            InputInletFilterPressureDrop = _calculator.InputInletFilterPressureDrop.Value;
            InputAmbientRelativeHumidity = _calculator.InputAmbientRelativeHumidity;
        }

        private void OutputChanged(object sender, System.EventArgs eventArgs)
        {
            // Each result is read through .Value and raises PropertyChanged only when it changed.
            OutputRequiredActualFlow = _calculator.OutputRequiredActualFlow.Value;
            OutputAmbientAtmosphericPressure = _calculator.OutputAmbientAtmosphericPressure.Value;
            OutputInletFilterPressureDrop = _calculator.OutputInletFilterPressureDrop.Value;
            OutputAmbientSaturatedVaporPressure = _calculator.OutputAmbientSaturatedVaporPressure.Value;
        }
    }
}
