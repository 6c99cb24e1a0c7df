/*
 * Holds a site's elevation and its summer and winter temperature and humidity, derives a rounded
 * average for each pair, and reports per-property validation messages through IDataErrorInfo.
 * Values arrive one at a time through the property setters or all at once through SetConditions,
 * which copies them from a Site. Each seasonal setter that changes its field recomputes the
 * matching average through that average's own property setter. The indexer reads the current
 * values when asked for a property name and returns either a message or an empty string.
 */
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.LibraryModels;
using System;
using System.ComponentModel;


namespace Belranor.AirSuite.App.Library.Controls
{
    /// <summary>
    /// View-model for a site's elevation and its summer and winter temperature and humidity; the
    /// averages are derived and never entered.
    /// </summary>
    public class SiteConditionsViewModel : ValidatedViewModel, IDataErrorInfo
    {

        private decimal _elevation;

        private decimal _summerAmbientTemperature;
        private decimal _winterAmbientTemperature;
        /// <summary>
        /// The two average fields are normally written by UpdateAverageTemperature and
        /// UpdateAverageHumidity through their property setters, not entered directly.
        /// </summary>
        private decimal _averageTemperature;

        private decimal _summerRelativeHumidity;
        private decimal _winterRelativeHumidity;
        private decimal _averageHumidity;

        public SiteConditionsViewModel()
        {
            // Every field starts as DefaultDecimal.UnsetValue, which the validator reports as
            // "required".
            _elevation = DefaultDecimal.UnsetValue;

            _summerAmbientTemperature = DefaultDecimal.UnsetValue;
            _winterAmbientTemperature = DefaultDecimal.UnsetValue;

            _summerRelativeHumidity = DefaultDecimal.UnsetValue;
            _winterRelativeHumidity = DefaultDecimal.UnsetValue;

            _averageTemperature = DefaultDecimal.UnsetValue;
            _averageHumidity = DefaultDecimal.UnsetValue;
        }

        /// <summary>
        /// Elevation feeds no derived value; only the indexer's range and required checks use it.
        /// </summary>
        public decimal Elevation
        {
            get => _elevation;
            set
            {
                Set(ref _elevation, value);
            }
        }

        public decimal SummerAmbientTemperature
        {
            get => _summerAmbientTemperature;
            set
            {
                // The average is recomputed only when Set returns true, so assigning a value the
                // setter treats as unchanged does not re-run UpdateAverageTemperature.
                if (Set(ref _summerAmbientTemperature, value))
                {
                    UpdateAverageTemperature();
                }
            }
        }
        public decimal WinterAmbientTemperature
        {
            get => _winterAmbientTemperature;
            set
            {
                if (Set(ref _winterAmbientTemperature, value))
                {
                    UpdateAverageTemperature();
                }
            }
        }

        /// <summary>
        /// The public setter lets outside code assign an average, but that value is replaced the
        /// next time either seasonal temperature setter recomputes it.
        /// </summary>
        public decimal AverageTemperature
        {
            get => _averageTemperature;
            set
            {
                Set(ref _averageTemperature, value);
            }
        }

        public decimal SummerRelativeHumidity
        {
            get => _summerRelativeHumidity;
            set
            {
                if (Set(ref _summerRelativeHumidity, value))
                {
                    UpdateAverageHumidity();
                }
            }
        }

        public decimal WinterRelativeHumidity
        {
            get => _winterRelativeHumidity;
            set
            {
                if (Set(ref _winterRelativeHumidity, value))
                {
                    UpdateAverageHumidity();
                }
            }
        }

        public decimal AverageHumidity
        {
            get => _averageHumidity;
            set
            {
                Set(ref _averageHumidity, value);
            }
        }


        /// <summary>
        /// It is public, so a caller can force a recompute without changing a season.
        /// </summary>
        public void UpdateAverageTemperature()
        {
            // The average stays unset until both seasons are set. For example, 90 and 30 give
            // 60.000; the result is rounded to 3 decimal places.
            AverageTemperature = SummerAmbientTemperature == DefaultDecimal.UnsetValue || WinterAmbientTemperature == DefaultDecimal.UnsetValue ? DefaultDecimal.UnsetValue : Math.Round(((SummerAmbientTemperature + WinterAmbientTemperature) / 2), 3);
        }

        public void UpdateAverageHumidity()
        {
            // This follows the temperature rule. If either season is unset the average is unset.
            // Otherwise decimal Math.Round rounds halves to even: summer 50.001 and winter 50.000
            // give 50.0005, which rounds to 50.000.
            AverageHumidity = SummerRelativeHumidity == DefaultDecimal.UnsetValue || WinterRelativeHumidity == DefaultDecimal.UnsetValue ? DefaultDecimal.UnsetValue : Math.Round(((SummerRelativeHumidity + WinterRelativeHumidity) / 2), 3);
        }

        /// <summary>
        /// Each setter recomputes its average, so after the last season is set both averages are
        /// current. Elevation has no derived value.
        /// </summary>
        public void SetConditions(Site site)
        {
            Elevation = site.Elevation;
            SummerAmbientTemperature = site.SummerAmbientTemperature;
            WinterAmbientTemperature = site.WinterAmbientTemperature;
            SummerRelativeHumidity = site.SummerRelativeHumidity;
            WinterRelativeHumidity = site.WinterRelativeHumidity;
        }


        // IDataErrorInfo
        public string this[string columnName]
        {
            get
            {
                // An empty string tells a binding that the property has no error. Each case either
                // keeps it or replaces it with a single message.
                string result = string.Empty;

                switch (columnName)
                {
                    case nameof(Elevation):
                        // The test compares against UnsetValue exactly, so only the untouched
                        // default counts as missing.
                        if (Elevation == DefaultDecimal.UnsetValue)
                        {
                            result = "Elevation is required";
                        }

                        // This check runs after the "required" check and overwrites its message
                        // whenever UnsetValue lies outside 0 to 15,000. The same order holds for
                        // the checks below.
                        if (Elevation < 0 || Elevation > 15000)
                        {
                            result = "Elevation must be between 0 and 15,000 feet";
                        }

                        break;

                    case nameof(SummerAmbientTemperature):
                        if (SummerAmbientTemperature == DefaultDecimal.UnsetValue)
                        {
                            result = "Summer Ambient Temperature is required";
                        }

                        // Allowed range is -60 to 150 °F inclusive.
                        if (SummerAmbientTemperature < -60 || SummerAmbientTemperature > 150)
                        {
                            result = "Summer Ambient Temperature must be between -60 and 150 °F";
                        }

                        break;

                    case nameof(WinterAmbientTemperature):
                        if (WinterAmbientTemperature == DefaultDecimal.UnsetValue)
                        {
                            result = "Winter Ambient Temperature is required";
                        }

                        // Winter uses the same -60 to 150 °F range as summer, and a range message
                        // replaces the required message here too.
                        if (WinterAmbientTemperature < -60 || WinterAmbientTemperature > 150)
                        {
                            result = "Winter Ambient Temperature must be between -60 and 150 °F";
                        }

                        break;

                    case nameof(SummerRelativeHumidity):
                        if (SummerRelativeHumidity == DefaultDecimal.UnsetValue)
                        {
                            result = "Summer Relative Humidity is required";
                        }

                        // Relative humidity is a percentage, 0 to 100 inclusive.
                        if (SummerRelativeHumidity < 0 || SummerRelativeHumidity > 100)
                        {
                            result = "Summer Relative Humidity must be between 0 and 100%";
                        }

                        break;

                    case nameof(WinterRelativeHumidity):
                        if (WinterRelativeHumidity == DefaultDecimal.UnsetValue)
                        {
                            result = "Winter Relative Humidity is required";
                        }

                        // Winter humidity is held to the same 0 to 100 percent range as summer.
                        if (WinterRelativeHumidity < 0 || WinterRelativeHumidity > 100)
                        {
                            result = "Winter Relative Humidity must be between 0 and 100%";
                        }

                        break;
                    
                    // AverageTemperature, AverageHumidity and any unknown name fall here. The
                    // derived averages therefore never report an error, even when they are unset.
                    default:
                        result = string.Empty;
                        break;
                }

                // Only one message comes back per property: the range message if that check
                // matched, else the required message, else empty.
                return result;
            }
        }
        /// <summary>
        /// Only per-property errors are reported; there is no object-level error.
        /// </summary>
        public string Error => null;
    }
}
