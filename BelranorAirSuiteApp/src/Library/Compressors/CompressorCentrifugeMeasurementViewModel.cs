/*
 * Holds the editable list of centrifugal compressor measurement points, with a small add-row flow.
 * The view shows the add fields, the user types a name, and AddMeasurementCommand appends a blank
 * measurement with that name and hides the fields again. Rows flagged as default cannot be
 * removed. At design time the constructor seeds sample rows so the designer has data to render.
 */
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class CompressorCentrifugeMeasurementViewModel : ViewModelBase
    {
        private readonly ICompressorService _compressorService;
        private RelayCommand _addMeasurementCommand;
        private bool _showAddFields;
        private bool _useAuxHp;
        private string _newMeasurementName;
        private ObservableCollection<CompressorCentrifugeMeasurement> _measurements;

        public CompressorCentrifugeMeasurementViewModel(ICompressorService compressorService)
        {
            _compressorService = compressorService;
            Measurements = new ObservableCollection<CompressorCentrifugeMeasurement>();
            ShowAddFields = false;
            UseAuxHP = true;

            // IsInDesignMode is true only inside a visual designer, so these sample rows never
            // appear at run time. The first three rows are defaults and the last is not, so the
            // designer shows both fixed and removable rows.
            if (IsInDesignMode)
            {
                Measurements.Add(new CompressorCentrifugeMeasurement
                {
                    Name = "Natural Surge At Max Pressure",
                    PowerMeasurement = 50,
                    FlowMeasurement = 25,
                    PressureMeasurement = 75,
                    Temperature = 87,
                    Humidity = 10,
                    SuctionPressure = 40,
                    IsDefaultMeasurement = true
                });

                Measurements.Add(new CompressorCentrifugeMeasurement
                {
                    Name = "Curve Point 1 between full load and natural surge",
                    PowerMeasurement = 50,
                    FlowMeasurement = 25,
                    PressureMeasurement = 75,
                    Temperature = 87,
                    Humidity = 10,
                    SuctionPressure = 40,
                    IsDefaultMeasurement = true
                });

                Measurements.Add(new CompressorCentrifugeMeasurement
                {
                    Name = "Curve Point 1 between full load and natural surge",
                    PowerMeasurement = 50,
                    FlowMeasurement = 25,
                    PressureMeasurement = 75,
                    Temperature = 87,
                    Humidity = 10,
                    SuctionPressure = 40,
                    IsDefaultMeasurement = true
                });

                Measurements.Add(new CompressorCentrifugeMeasurement
                {
                    Name = "Design Full Load",
                    PowerMeasurement = 50,
                    FlowMeasurement = 25,
                    PressureMeasurement = 75,
                    IsDefaultMeasurement = false,
                    Temperature = 87,
                    Humidity = 10,
                    SuctionPressure = 40
                });
            }
        }

        /// <summary>
        /// Created on first access and reused after that.
        /// </summary>
        public RelayCommand AddMeasurementCommand
        {
            get
            {
                return _addMeasurementCommand ?? (_addMeasurementCommand = new RelayCommand(() =>
                {
                    AddMeasurement();
                }));
            }
        }

        public bool ShowAddFields
        {
            get { return _showAddFields; }
            set { Set(ref _showAddFields, value); }
        }

        public bool UseAuxHP
        {
            get { return _useAuxHp; }
            set { Set(ref _useAuxHp, value); }
        }

        public string NewMeasurementName
        {
            get { return _newMeasurementName; }
            set { Set(ref _newMeasurementName, value); }
        }

        /// <summary>
        /// Replacing the whole collection raises a change notification through Set. Adding or
        /// removing items is reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<CompressorCentrifugeMeasurement> Measurements
        {
            get { return _measurements; }
            set { Set(ref _measurements, value); }
        }

        /// <summary>
        /// Only the name is set; every other field keeps its type default. The name is used as is,
        /// so an empty or null name still adds a row. Afterwards the input is cleared and the add
        /// fields are hidden, ready for the next entry.
        /// </summary>
        public void AddMeasurement()
        {
            var newMeasurement = new CompressorCentrifugeMeasurement
            {
                Name = NewMeasurementName
            };
            Measurements.Add(newMeasurement);

            NewMeasurementName = string.Empty;
            ShowAddFields = false;
        }

        /// <summary>
        /// Does nothing when the item is not in the list or is a default measurement, so default
        /// rows stay in place whatever the view asks.
        /// </summary>
        public void RemoveMeasurement(CompressorCentrifugeMeasurement measurement)
        {
            if (Measurements.Contains(measurement) && !measurement.IsDefaultMeasurement)
            {
                Measurements.Remove(measurement);
            }
        }

        public void PopulateCompressorInfo(ICompressor compressor)
        {
            
        }
        public void UpdateEntity(ICompressor compressor)
        {
            
        }
    }
}
