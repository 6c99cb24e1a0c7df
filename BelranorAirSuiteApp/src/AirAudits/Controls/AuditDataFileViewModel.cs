using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Service.DataFiles;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// The audit's data files section. New files are picked here and copied into the project
    /// folder; their channels are chosen and imported on the data-file validation page, which the
    /// parent opens after saving.
    /// </summary>
    public class AuditDataFileViewModel : ValidatedViewModel2, IDataErrorInfo
    {
        /// <summary>
        /// One full week of data covers every shift window, so the shifts can be read from the data.
        /// </summary>
        private static readonly TimeSpan SufficientLogDuration = TimeSpan.FromDays(7);

        private readonly IProjectContainer _projectContainer;
        private readonly IDataFileService _dataFileService;
        private ObservableCollection<IDataFile> _dataFiles = new ObservableCollection<IDataFile>();
        private bool _updateInProgress;
        private bool _canSave;
        private bool _isSufficientAuditData;
        private bool _hasMissingDataFiles;
        private RelayCommand _addDataFilesCommand;

        public AuditDataFileViewModel(IProjectContainer projectContainer, IDataFileService dataFileService)
        {
            _projectContainer = projectContainer;
            _dataFileService = dataFileService;
            Update();
        }

        #region Events
        public event EventHandler<IDataFile> RemoveDataFileClicked;
        public event EventHandler<IList<IDataFile>> DataFilesAdded;
        public event EventHandler SaveProject;
        public event EventHandler AddEmptyDataFileClicked;
        #endregion

        #region Properties
        public ObservableCollection<IDataFile> DataFiles
        {
            get => _dataFiles;
            set => Set(ref _dataFiles, value);
        }

        public bool UpdateInProgress
        {
            get => _updateInProgress;
            set => Set(ref _updateInProgress, value);
        }

        public bool CanSave
        {
            get => _canSave;
            set => Set(ref _canSave, value);
        }

        public bool IsSufficientAuditData
        {
            get => _isSufficientAuditData;
            set => Set(ref _isSufficientAuditData, value);
        }

        /// <summary>
        /// True when a data file of the audit is not in the project folder on this computer, as with
        /// a project shared from another computer.
        /// </summary>
        public bool HasMissingDataFiles
        {
            get => _hasMissingDataFiles;
            set => Set(ref _hasMissingDataFiles, value);
        }
        #endregion

        #region Commands
        /// <summary>
        /// Picks files and copies them into the project folder, then asks the parent to save and
        /// open the validation page, where they are imported.
        /// </summary>
        public RelayCommand AddDataFilesCommand => _addDataFilesCommand ?? (_addDataFilesCommand = new RelayCommand(async () =>
        {
            if (UpdateInProgress) return;

            UpdateInProgress = true;
            var project = _projectContainer.Project.First();
            var files = (await _dataFileService.SelectFilesAsync(project.Id, _projectContainer.ProjectPath, GetDataFiles())).ToList();

            if (!files.Any())
            {
                UpdateInProgress = false;
                return;
            }

            foreach (var file in files.OfType<ImportingDataFile>())
            {
                DataFiles.Add(new ImportingDataFileViewModel(file));
            }

            DataFilesAdded?.Invoke(this, files);
            SaveProject?.Invoke(this, EventArgs.Empty);
        }, () => CanSave));

        /// <summary>
        /// Opens the validation page for files already in the project folder, without saving.
        /// </summary>
        public RelayCommand ValidateDataFilesCommand => new RelayCommand(() => AddEmptyDataFileClicked?.Invoke(this, EventArgs.Empty));

        /// <summary>
        /// Tells how to bring the data files of a project from another computer into its folder.
        /// </summary>
        public RelayCommand ShowSharedDataFilesCommand => new RelayCommand(async () =>
            await ShowDialogAsync(new SharedProjectDataFilesDialog { DataContext = this }));

        public RelayCommand CloseDialogCommand => new RelayCommand(async () => await CloseDialogAsync());
        #endregion

        #region Methods
        public void UpdateCanSave(bool canSave)
        {
            CanSave = canSave;
            AddDataFilesCommand.RaiseCanExecuteChanged();
        }

        public void SetSelectedDataFiles(IList<AuditDataFile> dataFiles, Project project)
        {
            DataFiles = new ObservableCollection<IDataFile>(dataFiles.OrderBy(x => x.LogStart));
            HasMissingDataFiles = project.Id != Guid.Empty &&
                dataFiles.Any(x => !File.Exists(Path.Combine(_projectContainer.ProjectPath, x.FileName)));
            Update();
        }

        /// <summary>
        /// The imported data files; files still being imported are left out.
        /// </summary>
        public IList<AuditDataFile> GetDataFiles()
        {
            return DataFiles.OfType<AuditDataFile>().ToList();
        }

        /// <summary>
        /// Starts a removal that the parent confirms and completes; refused while another update
        /// runs.
        /// </summary>
        public Task<bool> StartRemovingDataFile(IDataFile dataFile)
        {
            if (dataFile == null || UpdateInProgress) return Task.FromResult(false);

            UpdateInProgress = true;
            RemoveDataFileClicked?.Invoke(this, dataFile);
            return Task.FromResult(true);
        }

        public void RemoveDataFile(IDataFile dataFile)
        {
            DataFiles.Remove(dataFile);
            Update();
        }

        /// <summary>
        /// Audit data are sufficient when a data file spans at least a week.
        /// </summary>
        private void Update()
        {
            IsSufficientAuditData = DataFiles.OfType<AuditDataFile>().Any(x => x.LogDuration >= SufficientLogDuration);
            RaisePropertyChanged(nameof(DataFiles));
            // Read once here so IsValid follows the list without waiting for a binding to ask.
            _ = this[nameof(DataFiles)];
        }
        #endregion

        #region Validation
        public string this[string columnName]
        {
            get
            {
                if (columnName != nameof(DataFiles)) return string.Empty;

                return ValidateProperty(nameof(DataFiles),
                    () => !DataFiles.OfType<AuditDataFile>().Any() || DataFiles.Any(x => !(x is AuditDataFile)),
                    "At least one imported data file is required.");
            }
        }

        public string Error => null;
        #endregion
    }
}
