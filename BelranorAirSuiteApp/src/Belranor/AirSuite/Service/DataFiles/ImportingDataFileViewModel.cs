/*
 * Wraps an ImportingDataFile for editing before import, deriving the log end, duration and a
 * day/hour label from the start time, sample rate and sample count. Setting LogStart or SampleRate
 * refreshes the unknown flags and recomputes LogEnd and LogDuration, and a changed LogDuration
 * refreshes DaysHours, so each edit ripples through the derived values. The two edit commands
 * raise IsEditingImportData with this instance and then mark the matching value as custom.
 */
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Belranor.AirSuite.Service.DataFiles
{
    using Belranor.AirSuite.Core.AuditModels;
    using Belranor.AirSuite.Core.Interfaces;

    public class ImportingDataFileViewModel : ValidatedViewModel2, IDataFile
    {
        #region private members

        private DateTime _logStart;
        private bool _isUnknownLogStart;
        private bool _isUnknownSampleRate;
        private bool _isCustomLogStart;
        private bool _isCustomSampleRate;
        private TimeSpan _logDuration;
        private string _daysHours;
        private int _sampleRate;

        #endregion
        #region ctor/initialize

        /// <summary>
        /// The setters' side effects run before TotalSamples, LogEnd and LogDuration are copied, so
        /// the calls at the end redo the derived state from the complete values.
        /// </summary>
        public ImportingDataFileViewModel(ImportingDataFile dataFile)
        {
            FileName = dataFile.FileName;
            StartLineIndex = dataFile.StartLineIndex;
            ColumnUnits = dataFile.ColumnUnits;
            LogStart = dataFile.LogStart;
            // Zero or negative rates from the file are replaced by DefaultInteger.UnsetValue
            // rather than kept.
            SampleRate = dataFile.SampleRate > 0 ? dataFile.SampleRate : DefaultInteger.UnsetValue;
            TotalSamples = dataFile.TotalSamples;
            LogEnd = dataFile.LogEnd;
            LogDuration = dataFile.LogDuration;
            Channels = new List<DataFileChannelHeader>();
            // A start equal to DateTime.MinValue means the file held no start time; a negative
            // file sample rate likewise marks the rate as custom.
            IsCustomLogStart = dataFile.LogStart == DateTime.MinValue;
            IsCustomSampleRate = dataFile.SampleRate < 0;

            // Needed because Set only reports a change when the value differs: a LogStart of
            // DateTime.MinValue equals the field's default, so its setter skipped these updates,
            // and SetLogDuration also replaces the LogEnd and LogDuration copied from the file.
            SetIsUnknownLogStart();
            SetIsUnknownSampleRate();
            SetLogDuration();
        }

        #endregion
        #region commands

        /// <summary>
        /// Occurs when the user decides to edit the unknown import data.
        /// </summary>
        public event EventHandler<ImportingDataFileViewModel> IsEditingImportData;

        #endregion

        public Guid Id { get; set; }
        public string FileName { get; set; }

        public DateTime LogStart
        {
            get { return _logStart; }
            set
            {
                if (Set(ref _logStart, value))
                {
                    SetIsUnknownLogStart();
                    SetLogDuration();
                }
            }
        }
        private void SetIsUnknownLogStart()
        {
            IsUnknownLogStart = LogStart == DateTime.MinValue;
        }
        private void SetIsUnknownSampleRate()
        {
            IsUnknownSampleRate = SampleRate <= 0;
        }
        /// <summary>
        /// SampleRate is used as seconds per sample: 360 samples at a rate of 10 put LogEnd 3600
        /// seconds after LogStart, a LogDuration of one hour; without a positive rate and a known
        /// start both fall back to their minimum values.
        /// </summary>
        private void SetLogDuration()
        {
            if (SampleRate > 0 && LogStart > DateTime.MinValue)
            {
                LogEnd = LogStart.AddSeconds(TotalSamples * SampleRate);
                LogDuration = LogEnd.Subtract(LogStart);
            }
            else
            {
                LogEnd = DateTime.MinValue;
                LogDuration = TimeSpan.MinValue;
            }
        }
        public bool IsUnknownLogStart
        {
            get { return _isUnknownLogStart; }
            set { Set(ref _isUnknownLogStart, value); }
        }
        public bool IsUnknownSampleRate
        {
            get { return _isUnknownSampleRate; }
            set { Set(ref _isUnknownSampleRate, value); }
        }
        public bool IsCustomLogStart
        {
            get { return _isCustomLogStart; }
            set { Set(ref _isCustomLogStart, value); }
        }
        public bool IsCustomSampleRate
        {
            get { return _isCustomSampleRate; }
            set { Set(ref _isCustomSampleRate, value); }
        }
        public DateTime LogEnd { get; set; }
        public TimeSpan LogDuration
        {
            get { return _logDuration; }
            set
            {
                if (Set(ref _logDuration, value))
                {
                    SetDayHours();
                }
            }
        }
        /// <summary>
        /// Formats days, hours and minutes, so 1 day 2 hours 30 minutes becomes "1.02:30"; seconds
        /// are dropped.
        /// </summary>
        private void SetDayHours()
        {
            DaysHours = LogDuration.ToString(@"d\.hh\:mm");
        }
        public string DaysHours
        {
            get { return _daysHours; }
            set { Set(ref _daysHours, value); }
        }
        public int SampleRate
        {
            get { return _sampleRate; }
            set
            {
                if (Set(ref _sampleRate, value))
                {
                    SetIsUnknownSampleRate();
                    SetLogDuration();
                }
            }
        }

        public int TotalSamples { get; set; }

        /// <summary>
        /// Gets or sets the list of channel header values.
        /// </summary>
        public IList<DataFileChannelHeader> Channels { get; set; }
        public int StartLineIndex { get; set; }

        public IList<string> ColumnUnits { get; set; }
        /// <summary>
        /// Rebuilt from Channels on every read, skipping units named "Unused": units psi, Unused,
        /// cfm, psi give "cfm, psi".
        /// </summary>
        public string DistinctUnits { get { return string.Join(", ", Channels.Select(x => x.Units).Where(x => x != "Unused").Distinct().OrderBy(x => x)); } }
        public List<AuditDataFileChannel> ChannelDetails { get; set; }

        #region commands

        /// <summary>
        /// Each read builds a new command; running it raises IsEditingImportData first, so handlers
        /// still see IsCustomLogStart at its previous value.
        /// </summary>
        public RelayCommand EditStartTimeCommand
        {
            get
            {
                return new RelayCommand(async () =>
                {
                    OnIsEditingImportData();

                    IsCustomLogStart = true;
                });
            }
        }
        public RelayCommand EditSampleRateCommand
        {
            get
            {
                return new RelayCommand(async () =>
                {
                    OnIsEditingImportData();

                    IsCustomSampleRate = true;
                });
            }
        }
        #endregion
        #region events

        /// <summary>
        /// The instance is passed both as sender and as event argument.
        /// </summary>
        protected virtual void OnIsEditingImportData()
        {
            IsEditingImportData?.Invoke(this, this);
        }

        #endregion
    }
}
