/*
 * Imports the logger files waiting in the project folder. LoadAsync reads the first lines of each
 * pending file, lets the file's processor guess the data start line, channel units, start time and
 * sample rate, and shows the lines and channels for the user to check. ImportAsync then passes
 * each file with the user's choices to the data-file processor, adds each result to the audit,
 * uploads the written file and saves the project once. Both methods share two dictionaries keyed
 * by file name, and ImportAsync indexes them for every entry of Files, so LoadAsync must run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.AirAudits.Controls;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Service.Blobs;
using Belranor.AirSuite.Service.DataFiles;
using Belranor.AirSuite.Service.DataFiles.FileProcessors;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.AirAudits
{
    /// <summary>
    /// Imports the logger files waiting in the project folder (picked on the audit page and not yet
    /// among the audit's data files): the user checks the first data line, the channels and their
    /// units, the start time and the sample rate, then each file is processed into a data file of
    /// the audit, uploaded and the project saved.
    /// </summary>
    public class AuditDataFileValidationViewModel : ViewModelBase
    {
        /// <summary>
        /// Name of the file written from a source's chosen channels: "log1.csv" becomes "log1
        /// (imported).dat".
        /// </summary>
        private const string ImportedSuffix = " (imported).dat";
        /// <summary>
        /// Compared with the lower-cased extension, so ".CSV" also counts as a data file.
        /// </summary>
        private static readonly string[] DataFileExtensions = { ".dat", ".csv", ".txt" };

        private readonly IProjectContainer _projectContainer;
        private readonly IProjectService _projectService;
        private readonly IDataFileService _dataFileService;
        private readonly IDataFileProcessor _dataFileProcessor;
        private readonly IFileUploader _fileUploader;
        private readonly IFrameNavigationService _navigationService;
        /// <summary>
        /// Filled together with _sourceFiles and Files in LoadAsync; SelectedImportingFile and
        /// ImportAsync index both by file name without checking.
        /// </summary>
        private readonly Dictionary<string, ImportingDataFileViewModel> _importingFiles = new Dictionary<string, ImportingDataFileViewModel>();
        private readonly Dictionary<string, ImportingDataFile> _sourceFiles = new Dictionary<string, ImportingDataFile>();
        /// <summary>
        /// Stays null until LoadAsync finds a project, and ImportAsync does nothing while it is
        /// null.
        /// </summary>
        private Project _project;
        private ObservableCollection<FileValidationItemViewmodel> _files = new ObservableCollection<FileValidationItemViewmodel>();
        private FileValidationItemViewmodel _selectedFile;
        private string _importError;
        private bool _isImportInProgress;

        public AuditDataFileValidationViewModel(IProjectContainer projectContainer, IProjectService projectService, IDataFileService dataFileService, IDataFileProcessor dataFileProcessor, IFileUploader fileUploader, IFrameNavigationService navigationService)
        {
            _projectContainer = projectContainer;
            _projectService = projectService;
            _dataFileService = dataFileService;
            _dataFileProcessor = dataFileProcessor;
            _fileUploader = fileUploader;
            _navigationService = navigationService;
        }

        public ObservableCollection<FileValidationItemViewmodel> Files
        {
            get => _files;
            set => Set(ref _files, value);
        }

        public FileValidationItemViewmodel SelectedFile
        {
            get => _selectedFile;
            set
            {
                // SelectedImportingFile is derived from the selection, so bindings are told it
                // changed too.
                if (Set(ref _selectedFile, value)) RaisePropertyChanged(nameof(SelectedImportingFile));
            }
        }

        /// <summary>
        /// Start time and sample rate of the selected file.
        /// </summary>
        public ImportingDataFileViewModel SelectedImportingFile =>
            SelectedFile == null ? null : _importingFiles[SelectedFile.FileName];

        public string ImportError
        {
            get => _importError;
            set => Set(ref _importError, value);
        }

        public bool IsImportInProgress
        {
            get => _isImportInProgress;
            set => Set(ref _isImportInProgress, value);
        }

        public RelayCommand LoadedCommand => new RelayCommand(async () => await LoadAsync());

        public RelayCommand ImportCommand => new RelayCommand(async () => await ImportAsync());

        public RelayCommand CancelCommand => new RelayCommand(() => _navigationService.NavigateTo("AirAudit"));

        public async Task LoadAsync()
        {
            // Cleared before the early returns, so a reload without a project or folder shows no
            // stale files.
            _importingFiles.Clear();
            _sourceFiles.Clear();
            Files = new ObservableCollection<FileValidationItemViewmodel>();
            if (!_projectContainer.HasProject()) return;

            // Reloads the first project of the container from the service rather than using the
            // container's copy.
            _project = await _projectService.Get(_projectContainer.Project.First().Id);
            var folder = new DirectoryInfo(_projectContainer.ProjectPath);
            if (!folder.Exists) return;

            // Names of the data files the audit already has, which IsPending checks each file
            // against.
            var importedNames = _project.AirAudit.DataFiles.Select(x => x.FileName).ToList();
            var reader = new TextFileReader();

            foreach (var file in folder.GetFiles().Where(x => IsPending(x.Name, importedNames)))
            {
                // Only the first ten lines are read for guessing and display; an empty file gets
                // no entry anywhere.
                var lines = reader.ReadLines(file.FullName, 10);
                if (!lines.Any()) continue;

                var processor = _dataFileService.GetFileProcessor(lines);
                var startLineIndex = processor.GuessDataStartLineIndex(lines);
                var units = processor.GuessColumnUnits(lines, startLineIndex);
                var isBelranorFile = processor is BelranorDataFileProcessor;
                var importing = new ImportingDataFile(file.Name, startLineIndex, units,
                    processor.GuessStartTime(file, lines, startLineIndex),
                    processor.GuessSampleRate(file, lines, startLineIndex),
                    reader.CountAllLines(file.FullName) - 1, isBelranorFile);
                _importingFiles[file.Name] = new ImportingDataFileViewModel(importing);
                _sourceFiles[file.Name] = importing;

                var item = new FileValidationItemViewmodel(true, file.Name) { IsBelranorFile = isBelranorFile };
                // The line index becomes the line's number, and the guessed start line is flagged;
                // cells are split on commas whatever the processor.
                for (var i = 0; i < lines.Count; i++)
                {
                    item.Lines.Add(new AuditDataLineViewModel(i) { Cells = lines[i].Split(','), IsStartingLine = i == startLineIndex });
                }

                // The grid is as wide as the widest of the shown lines.
                item.MaxColumns = item.Lines.Max(x => x.Cells.Count);
                // The guesses spell some units in another case ("PSIG"); the channel takes the
                // option's spelling, and a unit with an option is imported unless unticked.
                item.ChannelSelections = new ObservableCollection<AuditChannelSelectionViewModel>(units.Select((unit, index) =>
                {
                    // The source column keeps its position, and names are numbered from one:
                    // column 0 is "Channel 1".
                    var selection = new AuditChannelSelectionViewModel { SourceChannelIndex = index, ChannelName = $"Channel {index + 1}" };
                    var option = selection.UnitOptions.FirstOrDefault(x => string.Equals(x, unit, StringComparison.OrdinalIgnoreCase));
                    selection.ChannelUnits = option ?? unit;
                    selection.IsIncluded = option != null;
                    return selection;
                }));
                Files.Add(item);
            }

            // Null when no file is pending, which also makes SelectedImportingFile null.
            SelectedFile = Files.FirstOrDefault();
        }

        /// <summary>
        /// A file is pending unless it, or the file written from it, is already a data file of the
        /// audit; the audit's output files and the written files are not logger files.
        /// </summary>
        private static bool IsPending(string fileName, IList<string> importedNames)
        {
            // Prefix and suffix checks are case-sensitive. Example: "log1.csv" is pending unless
            // the audit has "log1.csv" or "log1 (imported).dat".
            return DataFileExtensions.Contains(Path.GetExtension(fileName).ToLower())
                   && !fileName.StartsWith("AirSuite")
                   && !fileName.EndsWith(ImportedSuffix)
                   && !importedNames.Contains(fileName)
                   && !importedNames.Contains(Path.GetFileNameWithoutExtension(fileName) + ImportedSuffix);
        }

        /// <summary>
        /// Processes every file; a file that fails is reported and the others are still saved.
        /// </summary>
        public async Task ImportAsync()
        {
            // Also keeps a second click from starting another run while one is in progress.
            if (_project == null || IsImportInProgress) return;

            IsImportInProgress = true;
            // Cleared so a failure from an earlier run doesn't keep the page open.
            ImportError = null;

            try
            {
                foreach (var item in Files)
                {
                    var importing = _importingFiles[item.FileName];
                    var sourceFullFileName = Path.Combine(_projectContainer.ProjectPath, item.FileName);
                    // Uses the line the user flagged (the first, if several); with none flagged,
                    // the guessed start line.
                    var startLineIndex = item.Lines.FirstOrDefault(x => x.IsStartingLine)?.LineNumber ?? importing.StartLineIndex;
                    // Only ticked channels are passed to the processor.
                    var channels = item.ChannelSelections.Where(x => x.IsIncluded).Cast<IAuditChannelSelection>().ToList();
                    // A logger file taken whole, with its own start and rate, is processed as it is;
                    // otherwise the chosen channels are written to a file of their own.
                    var isUnmodified = item.IsBelranorFile && _sourceFiles[item.FileName].IsOwnHeader(startLineIndex, importing.LogStart, importing.SampleRate) && item.ChannelSelections.All(x => x.IsIncluded || x.ChannelUnits == "Unknown");
                    // An unchanged logger file keeps its own name; otherwise the written file gets
                    // the imported suffix.
                    var outputFileName = isUnmodified ? item.FileName : Path.GetFileNameWithoutExtension(item.FileName) + ImportedSuffix;

                    var dataFile = await _dataFileProcessor.ProcessFileAsync(_project.Id, sourceFullFileName, outputFileName, channels,
                        startLineIndex, importing.LogStart, importing.SampleRate, isUnmodified);

                    // The file is skipped and its message shown; a later failure replaces an
                    // earlier one, and the loop goes on.
                    if (dataFile is InvalidDataFile invalid)
                    {
                        ImportError = invalid.ErrorMessage;
                        continue;
                    }

                    _project.AirAudit.DataFiles.Add((AuditDataFile)dataFile);
                    // Uploads the file named outputFileName from the project folder, into the
                    // "Data Files" group.
                    await _fileUploader.UploadFileAsync(Path.Combine(_projectContainer.ProjectPath, outputFileName), _project.Id, "Data Files");
                }

                // Saved once after the loop; if processing or uploading throws, the save is
                // skipped and the finally block still clears the flag.
                await _projectService.Save(_project);
            }
            finally
            {
                IsImportInProgress = false;
            }

            // Returns to the audit page only when every file imported; otherwise the page stays
            // open with the error.
            if (ImportError == null) _navigationService.NavigateTo("AirAudit");
        }
    }
}
