/*
 * Holds a compressor's rated full-load pressure and capacity for editing, with range checks
 * through IDataErrorInfo. Each setter calls its change callback with null args only when Set
 * reports a new value. PopulateCompressorInfo copies both values in from an ICompressor,
 * UpdateEntity copies them back, and GetSpecs builds a new CompressorSpecs from them.
 */
using System;
using System.ComponentModel;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class CompressorSpecsViewModel : ValidatedViewModel, IDataErrorInfo
    {
        private bool _isCentrifugal;
        private bool _hasCagiCurve;
        private decimal _ratedFullLoadPressure;
        private decimal _ratedFullLoadCapacity;

        public CompressorSpecsViewModel()
        {
            IsCentrifugal = false;
        }

        /// <summary>
        /// These are delegate properties rather than events; whatever is assigned here is called
        /// after the matching setter stores a new value.
        /// </summary>
        public EventHandler RatedFullLoadCapacityChanged { get; set; }
        public EventHandler RatedFullLoadPressureChanged { get; set; }

        public bool IsCentrifugal
        {
            get => _isCentrifugal;
            set => Set(ref _isCentrifugal, value);
        }

        public bool HasCagiCurve
        {
            get => _hasCagiCurve;
            set => Set(ref _hasCagiCurve, value);
        }

        public decimal RatedFullLoadPressure
        {
            get => _ratedFullLoadPressure;
            set
            {
                if (Set(ref _ratedFullLoadPressure, value))
                {
                    RatedFullLoadPressureChanged?.Invoke(this, null);
                }
            }
        }

        public decimal RatedFullLoadCapacity
        {
            get => _ratedFullLoadCapacity;
            set
            {
                if (Set(ref _ratedFullLoadCapacity, value))
                {
                    RatedFullLoadCapacityChanged?.Invoke(this, null);
                }
            }
        }

        public string Error => string.Empty;

        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;
                switch (columnName)
                {
                    case "RatedFullLoadPressure":
                        // Pressure is accepted from 40 to 1000 inclusive; for example 39 and 1001
                        // fail, while 1000 passes.
                        if (RatedFullLoadPressure < 40)
                            result = "Rated full load pressure must be at least 40.";
                        else if (RatedFullLoadPressure > 1000)
                            result = "Rated full load pressure must be less than 1000.";
                        break;
                    case "RatedFullLoadCapacity":
                        if (RatedFullLoadCapacity <= decimal.Zero)
                            result = "Rated capacity must be greater than 0.";
                        break;
                }
                return result;
            }
        }

        public void PopulateCompressorInfo(ICompressor selectedCompressor)
        {
            HasCagiCurve = selectedCompressor.HasCagiCurve;
            // Assigned through the setters, so both callbacks fire when the loaded values differ
            // from the current ones.
            RatedFullLoadCapacity = selectedCompressor.CompressorSpecs.RatedFullLoadCapacity;
            RatedFullLoadPressure = selectedCompressor.CompressorSpecs.RatedFullLoadPressure;
        }

        public void UpdateEntity(ICompressor selectedCompressor)
        {
            selectedCompressor.CompressorSpecs.RatedFullLoadCapacity = RatedFullLoadCapacity;
            selectedCompressor.CompressorSpecs.RatedFullLoadPressure = RatedFullLoadPressure;
        }

        public CompressorSpecs GetSpecs()
        {
            // Only the two values edited here are copied; every other member of the new specs
            // keeps its default.
            return new CompressorSpecs() {RatedFullLoadPressure = RatedFullLoadPressure, RatedFullLoadCapacity = RatedFullLoadCapacity};
        }
    }
}
