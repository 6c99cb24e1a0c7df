/*
 * Keeps the view model and one ambient saturated vapor pressure calculator in step. Input
 * properties push each changed value to the calculator through UpdateUnitInput. Result properties
 * are written only by the OutputChanged handler, and three of the inputs are read back by the
 * InputChanged handler. SetCalculator must be called first: it stores the calculator, attaches
 * both handlers, copies the five inputs in and runs Calculate.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Belranor.AirSuite.Service.Models.Calculators;

namespace Belranor.AirSuite.App.Calculators.Controls.Types
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Binds the ambient saturated vapor pressure calculator, with the same inputs and results as
    /// the atmospheric pressure view model. SetCalculator must run before any input setter.
    /// </summary>
    public class AmbientSaturatedVaporPressureViewModel : ViewModelBase
    {
        /// <summary>
        /// The single calculator that the setters write to and the handlers read. SetCalculator
        /// replaces it, and from then on the old calculator no longer receives edits from the
        /// setters.
        /// </summary>
        private AmbientSaturatedVaporPressure _calculator;

        private decimal _requiredAcfm;

        public decimal RequiredAcfm
        {
            get => _requiredAcfm;
            set
            {
                // Set returns false when the value is unchanged, so UpdateUnitInput is skipped for
                // repeated values.
                if (Set(ref _requiredAcfm, value))
                {
                    // The calculator keeps the required flow under its own key, RequiredStandardFlow.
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
                if (Set(ref _ambientTemperature, value))
                {
                    // The key is the property's name, "AmbientTemperature", produced by nameof.
                    // The flow setter above is the only one that uses a literal key.
                    _calculator.UpdateUnitInput(nameof(AmbientTemperature), value);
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
                    _calculator.UpdateUnitInput(nameof(Elevation), value);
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
                    _calculator.UpdateUnitInput(nameof(InletFilterPressureDrop), value);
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
                    _calculator.UpdateUnitInput(nameof(AmbientRelativeHumidity), value);
                }
            }
        }

        /// <summary>
        /// Result properties only raise change notifications; edits here never reach the
        /// calculator.
        /// </summary>
        private decimal _requiredScfm;

        public decimal RequiredScfm
        {
            get => _requiredScfm;
            set => Set(ref _requiredScfm, value);
        }

        private decimal _ambientAtmosphericPressure;

        public decimal AmbientAtmosphericPressure
        {
            get => _ambientAtmosphericPressure;
            set => Set(ref _ambientAtmosphericPressure, value);
        }

        private decimal _calculatedInletFilterPressureDrop;

        public decimal CalculatedInletFilterPressureDrop
        {
            get => _calculatedInletFilterPressureDrop;
            set => Set(ref _calculatedInletFilterPressureDrop, value);
        }

        private decimal _ambientSaturatedVaporPressure;

        public decimal AmbientSaturatedVaporPressure
        {
            get => _ambientSaturatedVaporPressure;
            set => Set(ref _ambientSaturatedVaporPressure, value);
        }

        /// <summary>
        /// Throws InvalidCastException for any other calculator type. Each call adds another
        /// OutputChanged subscription, and the previous calculator is never unsubscribed.
        /// </summary>
        public void SetCalculator(ICalculator calculator)
        {
            _calculator = (AmbientSaturatedVaporPressure)calculator;

            // Attaching before the copies below means any event the calculator raises during
            // UpdateUnitInput or Calculate is handled here.
            _calculator.OutputChanged += OutputChanged;
            _calculator.InputChanged += InputChanged;

            // Worked case for a reused view model: if the previous calculator had
            // AmbientTemperature 70 and this one also has 70, Set returns false and the new
            // calculator gets no UpdateUnitInput call for it, while a value of 65 would be sent.
            // RequiredAcfm takes InputRequiredScfm.
            RequiredAcfm = _calculator.InputRequiredScfm;
            AmbientTemperature = _calculator.InputAmbientTemperature;
            Elevation = _calculator.InputElevation;
            InletFilterPressureDrop = _calculator.InputInletFilterPressureDrop;
            AmbientRelativeHumidity = _calculator.InputAmbientRelativeHumidity;

            // Calculate comes last so that it works from all five copied inputs.
            _calculator.Calculate();
        }

        private void InputChanged(object sender, EventArgs eventArgs)
        {
            // Only three inputs are pulled back here. RequiredAcfm and InletFilterPressureDrop are
            // not refreshed by this handler and keep the values last set on the view model.
            AmbientTemperature = _calculator.InputAmbientTemperature;
            Elevation = _calculator.InputElevation;
            AmbientRelativeHumidity = _calculator.InputAmbientRelativeHumidity;
        }

        private void OutputChanged(object sender, EventArgs eventArgs)
        {
            // The four results are overwritten from the outputs. These setters never call the
            // calculator, so this handler cannot feed back into it.
            RequiredScfm = _calculator.OutputRequiredAcfm;
            AmbientAtmosphericPressure = _calculator.OutputAmbientAtmosphericPressure;
            CalculatedInletFilterPressureDrop = _calculator.OutputInletFilterPressureDrop;
            AmbientSaturatedVaporPressure = _calculator.OutputAmbientSaturatedVaporPressure;
        }
    }
}
