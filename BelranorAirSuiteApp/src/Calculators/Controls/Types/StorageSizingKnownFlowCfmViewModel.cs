/*
 * Mirrors a StorageSizingKnownFlowCfm calculator for binding. Five input properties push changed
 * values into it through UpdateUnitInput under fixed string keys, and its InputChanged and
 * OutputChanged events copy values back. SetCalculator subscribes to those events, seeds the
 * inputs from the calculator's matching inputs and calculates once. Values here are read and
 * written as plain decimals, without .Value.
 */
namespace Belranor.AirSuite.App.Calculators.Controls.Types
{
    using Service.Models.Calculators;

    /// <summary>
    /// Screen-side model holding the inputs for sizing a storage tank of known flow in CFM. SetCalculator must run before any
    /// binding writes an input.
    /// </summary>
    public class StorageSizingKnownFlowCfmViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Set only by SetCalculator. Every input setter calls into it without a null check.
        /// </summary>
        private StorageSizingKnownFlowCfm _calculator;

        private decimal _requiredStandardFlow;

        public decimal RequiredStandardFlow
        {
            get => _requiredStandardFlow;
            set
            {
                // The key is the literal RequiredStandardFlow, not nameof, so renaming this
                // property leaves the key unchanged. The key also differs from the calculator's
                // own InputRequiredScfm name.
                if (Set(ref _requiredStandardFlow, value))
                {
                    _calculator.UpdateUnitInput("RequiredStandardFlow", value);
                }
            }
        }

        private decimal _ambientTemperature;

        public decimal AmbientTemperature
        {
            get => _ambientTemperature;
            set
            {
                // Writing the same temperature, say 68 over 68, leaves Set false and sends
                // nothing.
                if (Set(ref _ambientTemperature, value))
                {
                    _calculator.UpdateUnitInput("AmbientTemperature", value);
                }
            }
        }

        private decimal _elevation;

        public decimal Elevation
        {
            get => _elevation;
            set
            {
                if (Set(ref _elevation, value))
                {
                    _calculator.UpdateUnitInput("Elevation", value);
                }
            }
        }

        private decimal _inletFilterPressureDrop;

        public decimal InletFilterPressureDrop
        {
            get => _inletFilterPressureDrop;
            set
            {
                if (Set(ref _inletFilterPressureDrop, value))
                {
                    _calculator.UpdateUnitInput("InletFilterPressureDrop", value);
                }
            }
        }

        private decimal _ambientRelativeHumidity;

        public decimal AmbientRelativeHumidity
        {
            get => _ambientRelativeHumidity;
            set
            {
                if (Set(ref _ambientRelativeHumidity, value))
                {
                    _calculator.UpdateUnitInput("AmbientRelativeHumidity", value);
                }
            }
        }

        private decimal _outputRequiredAcfm;

        public decimal OutputRequiredAcfm
        {
            get => _outputRequiredAcfm;
            set => Set(ref _outputRequiredAcfm, value);
        }

        private decimal _outputAmbientAtmosphericPressure;

        public decimal OutputAmbientAtmosphericPressure
        {
            get => _outputAmbientAtmosphericPressure;
            set => Set(ref _outputAmbientAtmosphericPressure, value);
        }

        private decimal _outputInletFilterPressureDrop;

        public decimal OutputInletFilterPressureDrop
        {
            get => _outputInletFilterPressureDrop;
            set => Set(ref _outputInletFilterPressureDrop, value);
        }

        private decimal _outputAmbientSaturatedVaporPressure;

        public decimal OutputAmbientSaturatedVaporPressure
        {
            get => _outputAmbientSaturatedVaporPressure;
            set => Set(ref _outputAmbientSaturatedVaporPressure, value);
        }

        public void SetCalculator(ICalculator calculator)
        {
            // The cast throws InvalidCastException for any other ICalculator type. The events are
            // attached before seeding, so notifications raised during seeding already arrive here.
            _calculator = (StorageSizingKnownFlowCfm) calculator;
            _calculator.OutputChanged += OutputChanged;
            _calculator.InputChanged += InputChanged;

            // Seeding maps the calculator's InputRequiredScfm onto RequiredStandardFlow and the
            // other inputs by matching names. Each value that differs from the current field (0 on
            // a new instance) is pushed straight back under its string key.
            RequiredStandardFlow = _calculator.InputRequiredScfm;
            AmbientTemperature = _calculator.InputAmbientTemperature;
            Elevation = _calculator.InputElevation;
            InletFilterPressureDrop = _calculator.InputInletFilterPressureDrop;
            AmbientRelativeHumidity = _calculator.InputAmbientRelativeHumidity;

            // Calculates once with the seeded inputs. The results come back only through
            // OutputChanged.
            _calculator.Calculate();
        }

        private void InputChanged(object sender, System.EventArgs eventArgs)
        {
            // Refreshes temperature, elevation and humidity. Required flow and filter pressure
            // drop keep the values last set from the view.
            AmbientTemperature = _calculator.InputAmbientTemperature;
            Elevation = _calculator.InputElevation;
            AmbientRelativeHumidity = _calculator.InputAmbientRelativeHumidity;
        }

        private void OutputChanged(object sender, System.EventArgs eventArgs)
        {
            // Copies the four results as they are. Because these setters use Set, an unchanged
            // result raises no PropertyChanged.
            OutputRequiredAcfm = _calculator.OutputRequiredAcfm;
            OutputAmbientAtmosphericPressure = _calculator.OutputAmbientAtmosphericPressure;
            OutputInletFilterPressureDrop = _calculator.OutputInletFilterPressureDrop;
            OutputAmbientSaturatedVaporPressure = _calculator.OutputAmbientSaturatedVaporPressure;
        }
    }
}
