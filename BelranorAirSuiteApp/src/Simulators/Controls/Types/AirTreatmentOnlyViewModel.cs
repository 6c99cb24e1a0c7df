/*
 * Holds nine decimal figures for an air-treatment-only simulator view, each exposed as a bindable
 * property. Every setter goes through MvvmLight's Set, so PropertyChanged is raised only when the
 * stored value actually changes. Values reach these properties through bindings or through callers
 * setting them.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.Service.Models.Calculators;

namespace Belranor.AirSuite.App.Simulators.Controls.Types
{
    public class AirTreatmentOnlyViewModel : ViewModelBase
    {
        private ScfmToAcfm _calculator;
        private decimal _requiredScfm;
        private decimal _ambientTemperature;
        private decimal _elevation;
        private decimal _inletFilterPressureDrop;
        private decimal _ambientRelativeHumidity;
        private decimal _requiredAcfm;
        private decimal _ambientAtmosphericPressure;
        private decimal _calculatedInletFilterPressureDrop;
        private decimal _ambientSaturatedVaporPressure;

        public AirTreatmentOnlyViewModel()
        {
        }

        public decimal RequiredScfm
        {
            get => _requiredScfm;
            // Set compares the new value with the field, stores it and raises PropertyChanged for
            // RequiredScfm only when they differ. Every property below uses the same pattern, so
            // writing an equal value raises no notification.
            set => Set(ref _requiredScfm, value);
        }

        public decimal AmbientTemperature
        {
            get => _ambientTemperature;
            set => Set(ref _ambientTemperature, value);
        }

        public decimal Elevation
        {
            get => _elevation;
            set => Set(ref _elevation, value);
        }

        public decimal InletFilterPressureDrop
        {
            get => _inletFilterPressureDrop;
            set => Set(ref _inletFilterPressureDrop, value);
        }

        public decimal AmbientRelativeHumidity
        {
            get => _ambientRelativeHumidity;
            set => Set(ref _ambientRelativeHumidity, value);
        }

        /// <summary>
        /// RequiredAcfm and the three properties after it are plain settable properties like the
        /// inputs above. Nothing in this class derives them from the other values.
        /// </summary>
        public decimal RequiredAcfm
        {
            get => _requiredAcfm;
            set => Set(ref _requiredAcfm, value);
        }

        public decimal AmbientAtmosphericPressure
        {
            get => _ambientAtmosphericPressure;
            set => Set(ref _ambientAtmosphericPressure, value);
        }

        public decimal CalculatedInletFilterPressureDrop
        {
            get => _calculatedInletFilterPressureDrop;
            set => Set(ref _calculatedInletFilterPressureDrop, value);
        }

        public decimal AmbientSaturatedVaporPressure
        {
            get => _ambientSaturatedVaporPressure;
            set => Set(ref _ambientSaturatedVaporPressure, value);
        }

        public void SetCalculator(Service.Models.Calculators.ICalculator calculator)
        {
        }

        private void OutputChanged(object sender, System.EventArgs eventArgs)
        {
        }
    }
}
