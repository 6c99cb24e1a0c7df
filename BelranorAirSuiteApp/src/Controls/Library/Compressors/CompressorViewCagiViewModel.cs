/*
 * Holds a compressor's measurements and a curve-availability flag for binding, both filled by
 * PopulateCompressorInfo from an ICompressor. Each setter goes through Set, which raises a
 * property-change notification only when the value changes, so a bound view refreshes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using GalaSoft.MvvmLight;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    public class CompressorViewCagiViewModel : ViewModelBase
    {
        private IList<CompressorMeasurement> _measurements;
        public IList<CompressorMeasurement> Measurements { get { return _measurements; } set { Set(ref _measurements, value); } }

        private bool _hasCagiCurve;
        public bool HasCagiCurve { get { return _hasCagiCurve; } set { Set(ref _hasCagiCurve, value); } }

        public void PopulateCompressorInfo(ICompressor compressor)
        {
            // True when either a standard or a custom curve exists. It is set before the try, so
            // it still updates if reading the measurements throws.
            HasCagiCurve = compressor.HasCagiCurve || compressor.HasCustomCurve;

            try
            {
                // On null or empty measurements, Measurements is cleared; on any exception it keeps
                // its earlier value.
                if (compressor.Measurements != null && compressor.Measurements.Any())
                {
                    // The ObservableCollection constructor copies the items, so later changes to
                    // the compressor's own list do not show here.
                    Measurements = new ObservableCollection<CompressorMeasurement>(compressor.Measurements);
                }
                else
                {
                    Measurements = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
