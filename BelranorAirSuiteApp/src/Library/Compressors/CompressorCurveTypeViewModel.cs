/*
 * Holds which performance curve a compressor uses (CAGI, generic or custom) and which curves it
 * has available, reading both from the compressor and writing only the Use flags back. Unlocking
 * switches to a custom curve and raises HasCagiCurveChanged, and once a compressor of type Dryer
 * is loaded the generic curve cannot be switched on.
 */
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using System;
using System.Linq;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class CompressorCurveTypeViewModel : ValidatedViewModel
    {
        private ICompressor _compressor;
        private bool _hasCagiCurve;
        private bool _hasCustomCurve;
        private bool _useCagiCurve;
        private bool _useGenericCurve;
        private bool _useCustomCurve;
        private bool _isLocked = true;

        public CompressorCurveTypeViewModel()
        {
            // The field already starts true, so this assignment changes nothing and triggers no
            // unlock side effects.
            IsLocked = true;
        }

        public EventHandler HasCagiCurveChanged { get; set; }

        public bool IsLocked
        {
            get => _isLocked;
            set
            {
                if (Set(ref _isLocked, value))
                {
                    // Only a change to false does anything: it drops the CAGI curve, enables and
                    // selects the custom one, and notifies listeners with null event args; setting
                    // it back to true restores nothing.
                    if (!_isLocked)
                    {
                        HasCagiCurve = false;
                        UseCagiCurve = false;
                        UseCustomCurve = true;
                        HasCustomCurve = true;
                        HasCagiCurveChanged?.Invoke(this, null);
                    }
                }
            }
        }

        public bool HasCagiCurve
        {
            get => _hasCagiCurve;
            set { Set(ref _hasCagiCurve, value); }
        }

        public bool HasCustomCurve
        {
            get => _hasCustomCurve;
            set { Set(ref _hasCustomCurve, value); }
        }

        public bool UseCagiCurve
        {
            get => _useCagiCurve;
            set { Set(ref _useCagiCurve, value); }
        }

        public bool UseGenericCurve
        {
            get => _useGenericCurve;
            set
            {
                // True is refused for a Dryer and the old value is kept; false is always accepted.
                if(value &&
                    _compressor!=null &&
                    _compressor.Type == "Dryer")
                {
                    return;
                }
                Set(ref _useGenericCurve, value);
            }
        }

        public bool UseCustomCurve
        {
            get => _useCustomCurve;
            set { Set(ref _useCustomCurve, value); }
        }


        public void PopulateCompressorInfo(ICompressor selectedCompressor)
        {
            _compressor = selectedCompressor;
            // HasCagiCurve must be set before SetCurves, which reads it.
            HasCagiCurve = selectedCompressor.HasCagiCurve;
            SetCurves(selectedCompressor);
            UseCagiCurve = selectedCompressor.UseCagiCurve;
            UseCustomCurve = selectedCompressor.UseCustomCurve;
            // If neither the CAGI curve nor the custom curve is used, the generic curve becomes
            // the fallback. It is cleared first, because the setter ignores true for a dryer.
            UseGenericCurve = false;
            UseGenericCurve = !UseCagiCurve && !UseCustomCurve;
        }



        public void UpdateEntity(ICompressor selectedCompressor)
        {
            selectedCompressor.UseCagiCurve = UseCagiCurve;
            selectedCompressor.UseGenericCurve = UseGenericCurve;
            selectedCompressor.UseCustomCurve = UseCustomCurve;
        }

        public void SetCurves(ICompressor selectedCompressor)
        {
            // A custom curve is offered only when there is no CAGI curve and at least one
            // measurement; for example, HasCagiCurve false with three measurements gives true.
            HasCustomCurve = !HasCagiCurve && selectedCompressor.Measurements.Any();
        }

    }
}
