/*
 * Holds the start-up settings of a centrifugal compressor, starts per hour and time to start, and
 * validates both through IDataErrorInfo, rejecting only negative values.
 */
using System.ComponentModel;
using GalaSoft.MvvmLight;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class CompressorCentrifugeSettingsViewModel : ValidatedViewModel, IDataErrorInfo
    {
        private int _startsPerHour;
        private decimal _timeToStart;
        /// <summary>
        /// StartsPerHour starts at 0, which passes validation, and TimeToStart keeps decimal's
        /// default of 0.
        /// </summary>
        public CompressorCentrifugeSettingsViewModel()
        {
            StartsPerHour = 0;
        }

        public int StartsPerHour
        {
            get => _startsPerHour;
            set => Set(ref _startsPerHour, value);
        }

        public decimal TimeToStart
        {
            get => _timeToStart;
            set => Set(ref _timeToStart, value);
        }

        /// <summary>
        /// Always empty, so only per-field messages from the indexer reach the view.
        /// </summary>
        public string Error { get { return string.Empty; } }

        /// <summary>
        /// Returns an empty string for a valid value and for any property without a rule. For
        /// either field, 0 is valid and -1 returns its message.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string error = string.Empty;
                switch (columnName)
                {
                    case "StartsPerHour":
                        if (StartsPerHour < 0)
                        {
                            error = "Starts per hour must be greater than or equal to 0.";
                        }
                        break;

                    case "TimeToStart":
                        if (TimeToStart < decimal.Zero)
                        {
                            error = "Your time to start must be greater than or equal to 0.";
                        }
                        break;

                    default:
                        error = string.Empty;
                        break;
                }
                return error;
            }
        }
        public void PopulateCompressorInfo(ICompressor selectedCompressor)
        {
            
        }

        public void UpdateEntity(ICompressor selectedCompressor)
        {
            
        }
    }
}
