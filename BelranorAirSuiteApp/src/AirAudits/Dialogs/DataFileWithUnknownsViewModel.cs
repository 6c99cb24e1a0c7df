/*
 * Compares an audit's start time and sample rate with one data file's values and shows a dialog
 * which of the four are known. The dialog answers through two events: Close to decline and
 * UseDataFileValues to take the file's values, each raised by its own command.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    using EventArgs = System.EventArgs;
    public class DataFileWithUnknownsViewModel : ViewModelBase
    {
        /// <summary>
        /// The data file must not be null. A file start before the year 2000 is treated as unknown,
        /// and any sample rate of 0 or below counts as unknown, for both the audit and the file.
        /// </summary>
        public DataFileWithUnknownsViewModel(DateTime? auditLogStart, int auditSampleRate, IDataFile dataFile)
        {
            AuditLogStart = auditLogStart;
            AuditSampleRate = auditSampleRate;
            IsKnownAuditLogStart = AuditLogStart.HasValue;
            IsKnownAuditSampleRate = AuditSampleRate > 0;
            DataFile = dataFile;
            // A default DateTime has year 1, so an unset file start gives false here, while
            // 2000-01-01 counts as known.
            IsKnownDataFileLogStart = DataFile.LogStart.Year >= 2000;
            IsKnownDataFileSampleRate = DataFile.SampleRate > 0;
        }

        public event EventHandler Close;
        public event EventHandler UseDataFileValues;

        public bool IsKnownAuditLogStart { get; }
        public bool IsKnownAuditSampleRate { get; }
        /// <summary>
        /// Settable, but IsKnownAuditLogStart is computed once in the constructor and does not
        /// follow later changes.
        /// </summary>
        public DateTime? AuditLogStart { get; set; }
        public int AuditSampleRate { get; }
        public IDataFile DataFile { get; }
        public bool IsKnownDataFileLogStart { get; }
        public bool IsKnownDataFileSampleRate { get; }

        /// <summary>
        /// A new command is built on every get. Invoking it raises Close, which does nothing if no
        /// handler is attached.
        /// </summary>
        public RelayCommand NoCommand
        {
            get
            {
                return new RelayCommand(OnClose);
            }
        }

        public RelayCommand UseDataFileValuesCommand
        {
            get
            {
                return new RelayCommand(OnUseDataFileValues);
            }
        }

        protected virtual void OnClose()
        {
            Close?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnUseDataFileValues()
        {
            UseDataFileValues?.Invoke(this, EventArgs.Empty);
        }
    }
}
