using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Asks before removing a data file whose channels feed audit compressors: removing it also
    /// removes those compressors.
    /// </summary>
    public class RemoveDataFileConfirmationViewModel : ViewModelBase
    {
        public RemoveDataFileConfirmationViewModel(IDataFile dataFile, IList<AuditCompressor> compressors)
        {
            DataFile = dataFile;
            Compressors = compressors;
        }

        public event EventHandler Cancel;
        public event EventHandler<IList<AuditCompressor>> RemoveCompressors;
        public event EventHandler<IDataFile> RemoveDataFile;

        public IDataFile DataFile { get; }

        public IList<AuditCompressor> Compressors { get; }

        public RelayCommand CancelCommand => new RelayCommand(() => Cancel?.Invoke(this, EventArgs.Empty));

        /// <summary>
        /// The compressors go first, then the data file.
        /// </summary>
        public RelayCommand RemoveCommand => new RelayCommand(() =>
        {
            RemoveCompressors?.Invoke(this, Compressors);
            RemoveDataFile?.Invoke(this, DataFile);
        });
    }
}
