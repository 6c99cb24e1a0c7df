/*
 * Runs the page that starts the external LogAir program for the current project. When the page
 * loads, the code first requires a project with a non-blank name and creates the project folder if
 * it is missing. It then reads the cached user settings and picks the executable path, either from
 * the fixed install location or from a path the user saved earlier. The page's Play binding reads
 * IsLogAirAvailable and calls LaunchLogAir. The browse command writes a chosen executable into the
 * settings object that the load command reads, so load is expected to have run first.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.App.Projects;
using Belranor.AirSuite.App.Projects.Controls;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Models;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.IoServices.Interfaces;

namespace Belranor.AirSuite.App.LogAir
{
    public class LogAirViewModel : ValidatedViewModel2
    {
        private readonly IProjectContainer _projectContainer;
        private readonly IFileDialogService _fileDialogService;
        private readonly IUserSettingsCache _userSettingsCache;
        private readonly IUserSettingsService _userSettingsService;
        /// <summary>
        /// Set only by LoadedCommand. BrowseForLogAirAsync copies a newly saved path into it, so
        /// the in-memory settings match what was persisted.
        /// </summary>
        private UserSettings _userSettings;

        public LogAirViewModel(IProjectContainer projectContainer,
            IFileDialogService fileDialogService,
            IUserSettingsCache userSettingsCache,
            IUserSettingsService userSettingsService) : base()
        {
            _projectContainer = projectContainer;
            _fileDialogService = fileDialogService;
            _userSettingsCache = userSettingsCache;
            _userSettingsService = userSettingsService;

            // These two child view models come from the service locator, not from the constructor
            // parameters.
            ProjectNameViewModel = ServiceLocator.Current.GetInstance<ProjectNameViewModel>();
            SelectedCustomerViewModel = ServiceLocator.Current.GetInstance<SelectedCustomerViewModel>();

            // Every ProjectNameChanged event saves the name. The handler is an async lambda, so
            // whatever raises the event does not wait for the save to finish.
            ProjectNameViewModel.ProjectNameChanged += async (sender, args) =>
            {
                await ProjectNameViewModel.SaveProjectNameAsync();
            };
        }

        public SelectedCustomerViewModel SelectedCustomerViewModel { get; set; }
        public ProjectNameViewModel ProjectNameViewModel { get; set; }
        

        /// <summary>
        /// Project and Customer are read from the container on every get, so they always show the
        /// container's current values rather than a copy.
        /// </summary>
        public Option<Project> Project => _projectContainer.Project;
        public Option<Customer> Customer => _projectContainer.Customer;
        public string ProjectPath
        {
            get
            {
                // A missing project, or a name that is empty or whitespace (for example "  "),
                // gives an empty string instead of the container's path.
                if (!Project.Any() || string.IsNullOrWhiteSpace(Project.First().Name))
                {
                    return string.Empty;
                }
                return _projectContainer.ProjectPath;
            }
        }

        /// <summary>
        /// InitializeLogAirLink checks this fixed location before the user's saved path.
        /// </summary>
        private const string _baseLogAirPath = @"C:\Program Files (x86)\Belranor\LogAir\LogAir.exe";

        private string _logAirPath;
        public string LogAirPath {
            get => _logAirPath;
            // The MvvmLight Set call updates the field and raises a property change for bindings.
            set => Set(ref _logAirPath, value);
        }

        private bool _isLogAirAvailable;
        public bool IsLogAirAvailable
        {
            get => _isLogAirAvailable;
            // The page's CanExecute handler reads this flag, so Play is enabled only while it is
            // true.
            set => Set(ref _isLogAirAvailable, value);
        }

        private RelayCommand _loadedCommand;
        /// <summary>
        /// The command is built on the first get and kept in the field, so later gets return the
        /// same instance.
        /// </summary>
        public RelayCommand LoadedCommand => _loadedCommand ?? (
                                                 _loadedCommand = new RelayCommand(async () => {
                                                     // Returns early without a named project. LogAir
                                                     // availability then keeps its default of false,
                                                     // which disables Play.
                                                     if (!_projectContainer.HasProject() || string.IsNullOrWhiteSpace(Project.First().Name))
                                                     {
                                                        return;
                                                     }

                                                     // The project folder is created if it is missing.
                                                     if (!Directory.Exists(_projectContainer.ProjectPath))
                                                     {
                                                         // Directory.CreateDirectory also creates any missing
                                                         // parent folders.
                                                         Directory.CreateDirectory(_projectContainer.ProjectPath);
                                                     }
                                                     
                                                     _userSettings = _userSettingsCache.GetUserSettings();
                                                     InitializeLogAirLink();
                                                 }));

        private RelayCommand _findLogAirCommand;
        public RelayCommand FindLogAirCommand => _findLogAirCommand ?? (
                                                     _findLogAirCommand = new RelayCommand(async () => {
                                                         await BrowseForLogAirAsync();
                                                     }));

        private async Task BrowseForLogAirAsync()
        {
            // A cancelled dialog or a file that no longer exists leaves the current path and
            // availability unchanged.
            var file = _fileDialogService.ShowSingleFileDialog("Exe file|*.exe","Select LogAir.exe");
            if (file == null || !file.Exists)
            {
                return;
            }

            LogAirPath = file.FullName;
            // The path and flag are set before the save is awaited. If the save throws, they stay
            // set, but _userSettings is not updated.
            IsLogAirAvailable = true;
            // The chosen path is saved to user settings so later loads find it when the default
            // install is missing.
            await _userSettingsService.SaveLogAirPathAsync(LogAirPath);
            _userSettings.LogAirPath = LogAirPath;
        }

        public void LaunchLogAir()
        {
            // An empty path, as InitializeLogAirLink leaves it when no file is found, turns the
            // launch into a no-op.
            if (string.IsNullOrWhiteSpace(LogAirPath))
            {
                return;
            }

            // The file is not checked again here. A path that existed at load time is started as
            // it is.
            System.Diagnostics.Process.Start(LogAirPath);
        }

        /// <summary>
        /// The default install location takes priority over the saved user path. If neither file
        /// exists, Play is disabled and the path is cleared.
        /// </summary>
        private void InitializeLogAirLink()
        {
            if (File.Exists(_baseLogAirPath))
            {
                IsLogAirAvailable = true;
                LogAirPath = _baseLogAirPath;
            }
            else if (File.Exists(_userSettings.LogAirPath))
            {
                IsLogAirAvailable = true;
                LogAirPath = _userSettings.LogAirPath;
            }
            else
            {
                IsLogAirAvailable = false;
                LogAirPath = string.Empty;
            }
        }

        /// <summary>
        /// A new command is created on each get. The dialog parameter is not used.
        /// </summary>
        public RelayCommand<BaseMetroDialog> CloseDialogCommand => new RelayCommand<BaseMetroDialog>(async dialog => {
            await CloseDialogAsync();
        });
    }
}
