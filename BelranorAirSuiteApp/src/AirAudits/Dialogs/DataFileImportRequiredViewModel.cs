/*
 * Sorts an audit's data files for a dialog that decides whether an import is needed. A file that
 * is still an ImportingDataFileViewModel is listed as pending. Any other file whose LogStart or
 * SampleRate differs from the audit's is listed as mismatched. IsImportRequired is true when
 * either list has an entry, and NoCommand raises Close.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Service.DataFiles;
using System;
using System.Collections.Generic;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    using EventArgs = System.EventArgs;
    public class DataFileImportRequiredViewModel : ViewModelBase
    {
        public DataFileImportRequiredViewModel(DateTime? auditLogStart, int auditSampleRate, IList<IDataFile> dataFiles)
        {
            PendingImportFiles = new List<string>();
            MismatchedFiles = new List<string>();

            foreach (var dataFile in dataFiles)
            {
                if (dataFile is ImportingDataFileViewModel)
                {
                    HasPendingImportFiles = true;
                    PendingImportFiles.Add(dataFile.FileName);
                }
                else
                {
                    // The nullable comparison treats two null starts as equal, but a null audit
                    // start against a file with a start counts as a mismatch. For example, audit
                    // rate 10 against file rate 5 lists the file.
                    if (auditLogStart != dataFile.LogStart || auditSampleRate != dataFile.SampleRate)
                    {
                        HasMismatchedCommonValues = true;
                        MismatchedFiles.Add(dataFile.FileName);
                    }
                }
            }

            IsImportRequired = HasPendingImportFiles || HasMismatchedCommonValues;
        }

        public event EventHandler Close;

        public bool HasPendingImportFiles { get; }
        public IList<string> PendingImportFiles { get; }
        public bool HasMismatchedCommonValues { get; }
        public IList<string> MismatchedFiles { get; }
        public bool IsImportRequired { get; }

        public RelayCommand NoCommand
        {
            get
            {
                // A new command is built on every get. It only raises Close, and subscribers
                // decide what closing means.
                return new RelayCommand(OnClose);
            }
        }

        protected virtual void OnClose()
        {
            Close?.Invoke(this, EventArgs.Empty);
        }
    }
}
