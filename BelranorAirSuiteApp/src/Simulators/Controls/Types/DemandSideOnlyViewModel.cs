/*
 * Holds the inputs and results of a ScfmToAcfm calculation for a demand-side-only simulator view
 * as bindable decimal properties, each raising PropertyChanged through MvvmLight's Set only when
 * its value changes. SetCalculator attaches a calculator: it keeps the instance, subscribes
 * OutputChanged to it and runs one calculation straight away.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.Service.Models.Calculators;

namespace Belranor.AirSuite.App.Simulators.Controls.Types
{
    public class DemandSideOnlyViewModel : ViewModelBase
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

        public DemandSideOnlyViewModel()
        {
        }

        public decimal RequiredScfm
        {
            get => _requiredScfm;
            // Set stores the value and raises PropertyChanged only when it differs from the field.
            // Every property in this class follows the same pattern.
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
            // The cast throws InvalidCastException when any other ICalculator implementation is
            // passed, so callers must hand in a ScfmToAcfm.
            _calculator = (ScfmToAcfm)calculator;
            // Subscribing before Calculate lets an OutputChanged raised by this first calculation
            // reach the handler. Each call adds another subscription, so passing the same
            // calculator twice runs the handler twice per event.
            _calculator.OutputChanged += OutputChanged;
            _calculator.Calculate();
        }

        private void OutputChanged(object sender, System.EventArgs eventArgs)
        {
        }
    }
}
