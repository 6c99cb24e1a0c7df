/*
 * Holds the editable rated specs and the load and unload pressures of one compressor in a system
 * comparison, checks them through IDataErrorInfo, and moves them between the view and the
 * compressor models. PopulateCompressorInfo fills the properties from a SystemCompressor.
 * UpdateEntity writes only the two rated values back onto an ICompressor, and GetSpecs packs the
 * same two values into a new CompressorSpecs. Changes to rated pressure or capacity are also
 * passed to the RatedFullLoadPressureChanged and RatedFullLoadCapacityChanged callbacks, so a
 * listener hears about them whether they come from the user or from PopulateCompressorInfo.
 */
using System;
using System.ComponentModel;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Compressors
{
    public class CompressorSystemSpecsViewModel : ValidatedViewModel2, IDataErrorInfo
    {
        private bool _isCentrifugal;
        private bool _hasCagiCurve;
        private decimal _ratedFullLoadPressure;
        private decimal _ratedFullLoadCapacity;
        private decimal _unloadPressure;
        private decimal _loadPressure;

        /// <summary>
        /// Both rated values start at DefaultDecimal.UnsetValue. The change callbacks are still
        /// null at this point, so these assignments call no callback.
        /// </summary>
        public CompressorSystemSpecsViewModel()
        {
            RatedFullLoadPressure = DefaultDecimal.UnsetValue;
            RatedFullLoadCapacity = DefaultDecimal.UnsetValue;

            IsCentrifugal = false;
        }

        /// <summary>
        /// These are settable callback slots, not events, so any code can assign or replace the
        /// handler. Each one is invoked with null EventArgs only when the matching setter's Set
        /// reports a change, so writing the same value again calls nothing.
        /// </summary>
        public EventHandler RatedFullLoadCapacityChanged { get; set; }
        public EventHandler RatedFullLoadPressureChanged { get; set; }

        public bool IsCentrifugal
        {
            get
            {
                return _isCentrifugal;
            }
            set
            {
                Set(ref _isCentrifugal, value);
            }
        }

        public bool HasCagiCurve
        {
            get
            {
                return _hasCagiCurve;
            }
            set
            {
                Set(ref _hasCagiCurve, value);
            }
        }

        public decimal RatedFullLoadPressure
        {
            get
            {
                return _ratedFullLoadPressure;
            }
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
            get
            {
                return _ratedFullLoadCapacity;
            }
            set
            {
                if (Set(ref _ratedFullLoadCapacity, value))
                {
                    RatedFullLoadCapacityChanged?.Invoke(this, null);
                }
            }
        }

        public decimal UnloadPressure
        {
            get
            {
                return _unloadPressure;
            }
            set
            {
                Set(ref _unloadPressure, value);
            }
        }

        public decimal LoadPressure
        {
            get
            {
                return _loadPressure;
            }
            set
            {
                Set(ref _loadPressure, value);
            }
        }

        #region Implementation of IDataErrorInfo

        public string Error => string.Empty;

        /// <summary>
        /// Passes the named property, its check and its message to ValidateProperty. Any other
        /// name, including IsCentrifugal and HasCagiCurve, gets an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;
                switch (columnName)
                {
                    case nameof(RatedFullLoadPressure):
                        result = ValidateProperty(nameof(RatedFullLoadPressure),
                                                  ValidateRatedFullLoadPressure,
                                                  "Rated full load pressure must be at least 40 and less than 1000.");
                        break;
                    case nameof(RatedFullLoadCapacity):
                        result = ValidateProperty(nameof(RatedFullLoadCapacity),
                                                  ValidateRatedFullLoadCapacity,
                                                  "Rated capacity must be greater than 0.");
                        break;
                    case nameof(UnloadPressure):
                        result = ValidateProperty(nameof(UnloadPressure),
                                                  ValidateUnloadPressure,
                                                  "Unload Pressure must be greater than Load Pressure.");
                        break;
                    case nameof(LoadPressure):
                        result = ValidateProperty(nameof(LoadPressure),
                                                  ValidateLoadPressure,
                                                  "Load pressure must be at least 40 and less than 1000.");
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// Each Validate method returns true when the value is invalid. Here pressures from 40
        /// through 1000 inclusive pass: 39.9 fails, 40 and 1000 pass, and 1000.1 fails.
        /// </summary>
        private bool ValidateRatedFullLoadPressure()
        {
            return RatedFullLoadPressure < 40 || RatedFullLoadPressure > 1000;
        }

        /// <summary>
        /// Zero and negative capacities fail, and any positive value, however small, passes.
        /// </summary>
        private bool ValidateRatedFullLoadCapacity()
        {
            return RatedFullLoadCapacity <= 0;
        }

        /// <summary>
        /// The check uses the current LoadPressure, so equal values fail. With a load pressure of
        /// 100, an unload pressure of 100 fails and 110 passes. Only UnloadPressure is flagged, not
        /// LoadPressure.
        /// </summary>
        private bool ValidateUnloadPressure()
        {
            return UnloadPressure <= LoadPressure;
        }

        /// <summary>
        /// Uses the same inclusive range of 40 through 1000 as the rated pressure check.
        /// </summary>
        private bool ValidateLoadPressure()
        {
            return LoadPressure < 40 || LoadPressure > 1000;
        }

        #endregion

        /// <summary>
        /// Capacity is assigned before pressure, so RatedFullLoadCapacityChanged fires before
        /// RatedFullLoadPressureChanged when both values differ. IsCentrifugal keeps its current
        /// value. selectedCompressor and its CompressorSpecs must be non-null.
        /// </summary>
        public void PopulateCompressorInfo(SystemCompressor selectedCompressor)
        {
            HasCagiCurve = selectedCompressor.HasCagiCurve;
            RatedFullLoadCapacity = selectedCompressor.CompressorSpecs.RatedFullLoadCapacity;
            RatedFullLoadPressure = selectedCompressor.CompressorSpecs.RatedFullLoadPressure;
            LoadPressure = selectedCompressor.LoadPressure;
            UnloadPressure = selectedCompressor.UnloadPressure;
        }

        /// <summary>
        /// Writes only the two rated values into the compressor's existing CompressorSpecs. Load
        /// pressure, unload pressure and HasCagiCurve are not written back.
        /// </summary>
        public void UpdateEntity(ICompressor selectedCompressor)
        {
            selectedCompressor.CompressorSpecs.RatedFullLoadCapacity = RatedFullLoadCapacity;
            selectedCompressor.CompressorSpecs.RatedFullLoadPressure = RatedFullLoadPressure;
        }

        /// <summary>
        /// Returns a new CompressorSpecs on each call, so changing it does not affect this view
        /// model.
        /// </summary>
        public CompressorSpecs GetSpecs()
        {
            return new CompressorSpecs
            {
                RatedFullLoadPressure = RatedFullLoadPressure,
                RatedFullLoadCapacity = RatedFullLoadCapacity
            };
        }
    }
}
