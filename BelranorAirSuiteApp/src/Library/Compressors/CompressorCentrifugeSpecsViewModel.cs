/*
 * Holds the design conditions of a centrifugal compressor for binding: discharge pressure, inlet
 * temperature, pressure and humidity, flow rate and cooling water temperature. It validates them
 * through IDataErrorInfo. Only discharge pressure, flow rate, inlet humidity and inlet pressure
 * have rules, and each rule rejects negative values. Inlet temperature and cooling water
 * temperature accept any value, including negatives.
 */
using System.ComponentModel;
using GalaSoft.MvvmLight;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class CompressorCentrifugeSpecsViewModel : ValidatedViewModel, IDataErrorInfo
    {
        private bool _isCentrifugal;
        private decimal _dischargePressure;
        private decimal _inletTemperature;
        private decimal _flowRate;
        private decimal _inletHumidity;
        private decimal _inletPressure;
        private decimal _coolingWaterTemp;
        /// <summary>
        /// Starts as non-centrifugal. Every decimal field starts at 0, which passes every rule.
        /// </summary>
        public CompressorCentrifugeSpecsViewModel()
        {
            IsCentrifugal = false;
        }

        public bool IsCentrifugal
        {
            get => _isCentrifugal;
            set => Set(ref _isCentrifugal, value);
        }

        public decimal DischargePressure
        {
            get => _dischargePressure;
            set => Set(ref _dischargePressure, value);
        }

        public decimal InletTemperature
        {
            get => _inletTemperature;
            set => Set(ref _inletTemperature, value);
        }

        public decimal FlowRate
        {
            get => _flowRate;
            set => Set(ref _flowRate, value);
        }

        public decimal InletHumidity
        {
            get => _inletHumidity;
            set => Set(ref _inletHumidity, value);
        }

        public decimal InletPressure
        {
            get => _inletPressure;
            set => Set(ref _inletPressure, value);
        }

        public decimal CoolingWaterTemp
        {
            get => _coolingWaterTemp;
            set => Set(ref _coolingWaterTemp, value);
        }


        /// <summary>
        /// Always empty, so the view gets errors from the per-field indexer only.
        /// </summary>
        public string Error { get { return string.Empty; } }

        /// <summary>
        /// The binding calls this with a property name. It returns the field's message for a
        /// negative value and an empty string otherwise. Example: FlowRate -5 returns the flow-rate
        /// message, while 0 returns an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string error = string.Empty;
                switch (columnName)
                {
                    case "DischargePressure":
                        if (DischargePressure < decimal.Zero)
                        {
                           error = "Discharge pressure must be greater than or equal to 0."; 
                        }
                        break;

                    case "FlowRate":
                        if (FlowRate < decimal.Zero)
                        {
                            error = "Flow rate must be greater than or equal to 0.";
                        }
                        break;

                    case "InletHumidity":
                        if (InletHumidity < decimal.Zero)
                        {
                            error = "Inlet humidity must be greater than or equal to 0.";
                        }
                        break;

                    case "InletPressure":
                        if (InletPressure < decimal.Zero)
                        {
                            error = "Inlet pressure must be greater than or equal to 0.";
                        }
                        break;

                    // Any other name, including InletTemperature and CoolingWaterTemp, yields no
                    // error.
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
