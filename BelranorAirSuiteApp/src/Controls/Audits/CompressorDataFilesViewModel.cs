/*
 * Lets a user pick which loaded data file and which channel supply a compressor's power, pressure
 * and flow readings, and validates those choices for the bound view. Choosing a file rebuilds that
 * measurement's channel list from the file's channels whose units match, and selects the channel
 * itself when exactly one matches. Choosing a power channel clears volts and power factor, which
 * the error indexer then requires only for channels not in kW. SetDataFiles must run before
 * Set(AuditCompressor), because that method restores earlier choices by looking up stored channel
 * ids across DataFiles.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.App.Controls.Audits
{
    public class CompressorDataFilesViewModel : ValidatedViewModel, IDataErrorInfo
    {
        private bool _isStandby;
        private ObservableCollection<IDataFile> _dataFiles;
        private IDataFile _selectedPowerDataFile;
        private ObservableCollection<DataFileChannelHeader> _powerChannels;
        private ObservableCollection<DataFileChannelHeader> _pressureChannels;
        private ObservableCollection<DataFileChannelHeader> _flowChannels;
        private IDataFile _selectedPressureDataFile;
        private IDataFile _selectedFlowDataFile;
        private DataFileChannelHeader _selectedPowerChannel;
        /// <summary>
        /// Volts and power factor are validated only when the selected power channel is not in kW,
        /// and both go back to DefaultDecimal.UnsetValue whenever the power channel changes.
        /// </summary>
        private decimal _volts;
        private decimal _powerFactor;
        private bool _powerReadingIncludesFanAuxPower;
        private DataFileChannelHeader _selectedPressureChannel;
        private DataFileChannelHeader _selectedFlowChannel;
        private bool _isCentrifugal;

        public CompressorDataFilesViewModel()
        {
            Initialize();
        }

        /// <summary>
        /// Resets the entry fields to their defaults and leaves DataFiles and IsCentrifugal
        /// untouched. Clearing a file that was selected goes through its setter, which also empties
        /// that file's channel list.
        /// </summary>
        public void Initialize()
        {
            Volts = DefaultDecimal.UnsetValue;
            PowerFactor = DefaultDecimal.UnsetValue;
            PowerReadingIncludesFanAuxPower = true; // default to true
            SelectedPowerDataFile = null;
            SelectedPowerChannel = null;
            SelectedPressureDataFile = null;
            SelectedPressureChannel = null;
            SelectedFlowDataFile = null;
            SelectedFlowChannel = null;
        }

        public bool IsStandby
        {
            get { return _isStandby; }
            set
            {
                if (Set(ref _isStandby, value))
                {
                    // Toggling standby clears every selection and entered value. The extra
                    // notifications make bound views query the indexer again, since its
                    // channel-required checks are skipped while in standby.
                    Initialize();
                    RaisePropertyChanged(nameof(SelectedPowerDataFile));
                    RaisePropertyChanged(nameof(SelectedPressureDataFile));
                    RaisePropertyChanged(nameof(SelectedPowerChannel));
                    RaisePropertyChanged(nameof(SelectedPressureChannel));
                }
            }
        }

        public ObservableCollection<IDataFile> DataFiles
        {
            get { return _dataFiles; }
            set { Set(ref _dataFiles, value); }
        }

        /// <summary>
        /// Writes the backing field directly, so no change notification for DataFiles is raised
        /// here, and it expects a non-null collection. With exactly one file, that file becomes the
        /// power, pressure and flow file at once, which fills all three channel lists. With zero or
        /// several files, the existing selections stay as they are.
        /// </summary>
        public void SetDataFiles(ObservableCollection<IDataFile> dataFiles)
        {
            _dataFiles = dataFiles;
            if (_dataFiles.Count == 1)
            {
                SelectedPowerDataFile = _dataFiles.First();
                SelectedPressureDataFile = _dataFiles.First();
                SelectedFlowDataFile = _dataFiles.First();
            }
        }

        public IDataFile SelectedPowerDataFile
        {
            get { return _selectedPowerDataFile; }
            set
            {
                // This runs only when Set reports a new reference: the channel list is rebuilt
                // first and the invalid-file flag announced after, since that flag reads both.
                if (Set(ref _selectedPowerDataFile, value))
                {
                    PopulatePowerChannels();
                    RaisePropertyChanged(nameof(IsInvalidPowerFile));
                }
            }
        }

        private void PopulatePowerChannels()
        {
            if (_selectedPowerDataFile == null)
            {
                PowerChannels = new ObservableCollection<DataFileChannelHeader>();
                return;
            }
            // Units must match exactly and case-sensitively, so a channel in "kw" or "Amps" is
            // left out. For example, a file with channels in kW, psig and ACFM yields a one-item
            // list holding the kW channel, which the next call then selects.
            PowerChannels = new ObservableCollection<DataFileChannelHeader>(_selectedPowerDataFile.Channels.Where(x => x.Units == "kW" || x.Units == "Amps AC"));
            AutoFillSinglePowerChannel();
            // Blank names are filled in on the header objects shared with the data file, so a
            // nameless channel 3 in "Amps AC" shows as "3-Amps AC" from then on, including when it
            // is already selected.
            foreach (DataFileChannelHeader header in PowerChannels)
            {
                if (string.IsNullOrWhiteSpace(header.ChannelName))
                {
                    header.ChannelName = $"{header.ChannelNumber}-{header.Units}";
                }
            }
        }

        /// <summary>
        /// With zero or several matches, the current selection is left for the user to choose.
        /// </summary>
        private void AutoFillSinglePowerChannel()
        {
            if (PowerChannels.Count != 1)
            {
                return;
            }
            SelectedPowerChannel = PowerChannels.First();
        }

        /// <summary>
        /// True when a file is chosen but none of its channels carries a power unit. The null check
        /// comes first, so the channel list is never read while no file is selected.
        /// </summary>
        public bool IsInvalidPowerFile
        {
            get
            {
                return SelectedPowerDataFile != null && !PowerChannels.Any();
            }
        }

        public bool IsInvalidPressureFile
        {
            get
            {
                return SelectedPressureDataFile != null && !PressureChannels.Any();
            }
        }

        public bool IsInvalidFlowFile
        {
            get
            {
                return SelectedFlowDataFile != null && !FlowChannels.Any();
            }
        }

        public ObservableCollection<DataFileChannelHeader> PowerChannels
        {
            get { return _powerChannels; }
            set { Set(ref _powerChannels, value); }
        }

        public ObservableCollection<DataFileChannelHeader> PressureChannels
        {
            get { return _pressureChannels; }
            set { Set(ref _pressureChannels, value); }
        }

        public ObservableCollection<DataFileChannelHeader> FlowChannels
        {
            get { return _flowChannels; }
            set { Set(ref _flowChannels, value); }
        }

        public IDataFile SelectedPressureDataFile
        {
            get { return _selectedPressureDataFile; }
            set
            {
                if (Set(ref _selectedPressureDataFile, value))
                {
                    PopulatePressureChannels();
                    RaisePropertyChanged(nameof(IsInvalidPressureFile));
                }
            }
        }


        private void PopulatePressureChannels()
        {
            if (_selectedPressureDataFile == null)
            {
                PressureChannels = new ObservableCollection<DataFileChannelHeader>();
                return;
            }
            // Pressure accepts psig, Bar, kPa or kg/m2, again by exact string match. Blank names
            // get the same number-units fallback as power.
            PressureChannels = new ObservableCollection<DataFileChannelHeader>(_selectedPressureDataFile.Channels.Where(x => x.Units == "psig" || x.Units == "Bar" || x.Units == "kPa" || x.Units == "kg/m2"));
            AutoFillSinglePressureChannel();
            foreach (DataFileChannelHeader header in PressureChannels)
            {
                if (string.IsNullOrWhiteSpace(header.ChannelName))
                {
                    header.ChannelName = $"{header.ChannelNumber}-{header.Units}";
                }
            }
        }

        public IDataFile SelectedFlowDataFile
        {
            get { return _selectedFlowDataFile; }
            set
            {
                if (Set(ref _selectedFlowDataFile, value))
                {
                    PopulateFlowChannels();
                    RaisePropertyChanged(nameof(IsInvalidFlowFile));
                }

            }
        }

        private void PopulateFlowChannels()
        {
            if (_selectedFlowDataFile == null)
            {
                FlowChannels = new ObservableCollection<DataFileChannelHeader>();
                return;
            }
            // Flow accepts ACFM, SCFM, m3/min, lps or lpm, and flow channel names are kept as the
            // file supplies them.
            FlowChannels = new ObservableCollection<DataFileChannelHeader>(_selectedFlowDataFile.Channels.Where(x => x.Units == "ACFM" || x.Units == "SCFM" || x.Units == "m3/min" || x.Units == "lps" || x.Units == "lpm"));
            AutoFillSingleFlowChannel();
        }

        private void AutoFillSinglePressureChannel()
        {
            if (PressureChannels.Count != 1)
            {
                return;
            }
            SelectedPressureChannel = PressureChannels.First();
        }

        private void AutoFillSingleFlowChannel()
        {
            if (FlowChannels.Count != 1)
            {
                return;
            }
            SelectedFlowChannel = FlowChannels.First();
        }

        public DataFileChannelHeader SelectedPowerChannel
        {
            get { return _selectedPowerChannel; }
            set
            {
                if (Set(ref _selectedPowerChannel, value))
                {
                    // A new power channel makes any entered volts and power factor meaningless, so
                    // both are reset. The explicit notifications refresh bound fields and their
                    // validation even when the values were already unset and Set raised nothing.
                    // IsPowerChannelRequiringVolts is announced because the indexer reads it.
                    Volts = DefaultDecimal.UnsetValue;
                    PowerFactor = DefaultDecimal.UnsetValue;
                    RaisePropertyChanged(nameof(Volts));
                    RaisePropertyChanged(nameof(PowerFactor));
                    RaisePropertyChanged(nameof(IsPowerChannelRequiringVolts));
                }
            }
        }

        public bool IsPowerChannelRequiringVolts
        {
            get
            {
                // Any selected channel whose units are not "kW" counts here; given the power
                // filter, that means an "Amps AC" channel.
                return _selectedPowerChannel != null && _selectedPowerChannel.Units != "kW";
            }
        }

        /// <summary>
        /// The main line operating volts for the compressor
        /// </summary>
        public decimal Volts
        {
            get { return _volts; }
            set { Set(ref _volts, value); }
        }

        /// <summary>
        /// Power factor during the data file
        /// </summary>
        public decimal PowerFactor
        {
            get { return _powerFactor; }
            set { Set(ref _powerFactor, value); }
        }

        public bool PowerReadingIncludesFanAuxPower
        {
            get { return _powerReadingIncludesFanAuxPower; }
            set { 
                Set(ref _powerReadingIncludesFanAuxPower, value);
            }
        }

        public DataFileChannelHeader SelectedPressureChannel
        {
            get { return _selectedPressureChannel; }
            set { Set(ref _selectedPressureChannel, value); }
        }

        public DataFileChannelHeader SelectedFlowChannel
        {
            get { return _selectedFlowChannel; }
            set { Set(ref _selectedFlowChannel, value); }
        }

        public bool IsCentrifugal
        {
            get { return _isCentrifugal; }
            set { Set(ref _isCentrifugal, value); }
        }

        #region IDataErrorInfo

        /// <summary>
        /// Always null: there is no object-level error, only the per-property messages from the
        /// indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                // An empty string means valid, both for a passing check and for any property name
                // not listed below.
                string result = string.Empty;
                switch (columnName)
                {
                    case "SelectedPowerChannel":
                        if (!IsStandby && SelectedPowerChannel == null)
                        {
                            result = "Power channel is required.";
                        }
                        break;
                    case "SelectedPressureChannel":
                        if (!IsStandby && SelectedPressureChannel == null)
                        {
                            result = "Pressure channel is required.";
                        }
                        break;
                    case "SelectedFlowChannel":
                        // Flow is required only for centrifugal compressors outside standby.
                        if (IsCentrifugal && !IsStandby && SelectedFlowChannel == null)
                        {
                            result = "Flow channel is required.";
                        }
                        break;
                    case "Volts":
                        // Zero and negative values both fail. When the channel is in kW, volts and
                        // power factor are not checked at all.
                        if (IsPowerChannelRequiringVolts && Volts <= 0)
                        {
                            result = "Volts is required";
                        }
                        break;
                    case "PowerFactor":
                        if (IsPowerChannelRequiringVolts && PowerFactor <= 0)
                        {
                            result = "Power Factor is required.";
                        }
                        break;
                    default:
                        result = string.Empty;
                        break;
                }

                return result;
            }
        }

        #endregion //IDataErrorInfo

        /// <summary>
        /// Set the view from a compressor
        /// </summary>
        public void Set(AuditCompressor compressor)
        {
            // DataFiles must already be set. The file chosen is the first one containing a channel
            // with the stored power id. Setting it rebuilds PowerChannels, so the lookup below
            // searches the fresh list and yields null if that channel's units are not a power
            // unit.
            SelectedPowerDataFile = DataFiles.FirstOrDefault(x => x.Channels.Any(y => y.DataFileChannelId == compressor.PowerChannelId));
            if (SelectedPowerDataFile != null)
            {
                SelectedPowerChannel = PowerChannels.FirstOrDefault(x => x.DataFileChannelId == compressor.PowerChannelId);
                // Volts and power factor are assigned after the channel, because setting a
                // different channel resets both.
                Volts = compressor.PowerDataFileVolts;
                PowerFactor = compressor.PowerDataFilePowerFactor;
                PowerReadingIncludesFanAuxPower = compressor.PowerReadingIncludesFanAuxPower;
            }
            // Pressure is restored the same way: the file first, then the channel from the rebuilt
            // PressureChannels.
            SelectedPressureDataFile = DataFiles.FirstOrDefault(x => x.Channels.Any(y => y.DataFileChannelId == compressor.PressureChannelId));
            if (SelectedPressureDataFile != null)
            {
                SelectedPressureChannel = PressureChannels.FirstOrDefault(x => x.DataFileChannelId == compressor.PressureChannelId);
            }
        }
    }
}
