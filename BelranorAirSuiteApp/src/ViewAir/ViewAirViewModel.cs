/*
 * Exposes the project and customer held by the project container and finds the ViewAir executable
 * for the page. LoadedCommand creates the project folder if it is missing, reads the cached user
 * settings and picks a path: the fixed install location first, then the path saved in the
 * settings, otherwise none. A browse command lets the user choose the exe, persists the path and
 * updates the cached settings. Project-name edits are saved as soon as the name changes.
 */
using System;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.Projects;
using Belranor.AirSuite.App.Projects.Controls;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository;
using Belranor.AirSuite.Service.Models;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.IoServices.Interfaces;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.Core.SettingsModels;

namespace Belranor.AirSuite.App.ViewAir
{
    public class ViewAirViewModel : ValidatedViewModel2
    {
        private readonly IProjectContainer _projectContainer;
        private readonly IFileDialogService _fileDialogService;
        private readonly IUserSettingsCache _userSettingsCache;
        private readonly IUserSettingsService _userSettingsService;
        private UserSettings _userSettings;
        public SelectedCustomerViewModel SelectedCustomerViewModel { get; set; }
        public ProjectNameViewModel ProjectNameViewModel { get; set; }
        /// <summary>
        /// The Option values are read as sequences with Any and First, so an empty option means no
        /// project.
        /// </summary>
        public Option<Project> Project => _projectContainer.Project;
        public Option<Customer> Customer => _projectContainer.Customer;

        /// <summary>
        /// Fixed install location, checked ahead of any path saved in the user settings.
        /// </summary>
        private readonly string _baseViewAirPath = @"C:\Program Files (x86)\Belranor\LogAir\ViewAir.exe";

        public string ProjectPath
        {
            get
            {
                // Returns an empty string when there is no project or its name is blank, so
                // callers never get the container path in that case.
                if (!Project.Any() || string.IsNullOrWhiteSpace(Project.First().Name))
                {
                    return string.Empty;
                }
                return _projectContainer.ProjectPath;
            }
        }

        private string _viewAirPath;
        public string ViewAirPath
        {
            get
            {
                return _viewAirPath;
            }
            set
            {
                Set(ref _viewAirPath, value, nameof(ViewAirPath));
            }
        }

        private bool _isViewAirAvailable;
        public bool IsViewAirAvailable
        {
            get
            {
                return _isViewAirAvailable;
            }
            set
            {
                Set(ref _isViewAirAvailable, value, nameof(IsViewAirAvailable));
            }
        }

        public ViewAirViewModel(IProjectContainer projectContainer, IFileDialogService fileDialogService, IUserSettingsCache userSettingsCache, IUserSettingsService userSettingsService)
        {
            _projectContainer = projectContainer;
            _fileDialogService = fileDialogService;
            _userSettingsCache = userSettingsCache;
            _userSettingsService = userSettingsService;
            ProjectNameViewModel = ServiceLocator.Current.GetInstance<ProjectNameViewModel>();
            SelectedCustomerViewModel = ServiceLocator.Current.GetInstance<SelectedCustomerViewModel>();
            // Each name change triggers a save, and the lambda's await means the save finishes
            // after the event has returned.
            ProjectNameViewModel.ProjectNameChanged += async (sender, args) => { await ProjectNameViewModel.SaveProjectNameAsync(); };
        }

        private RelayCommand _loadedCommand;

        /// <summary>
        /// Created on first access and cached. Settings load and path lookup happen only after the
        /// project check, so without a named project _userSettings stays unassigned.
        /// </summary>
        public RelayCommand LoadedCommand => _loadedCommand ?? (_loadedCommand = new RelayCommand(async () =>
        {
            if (!_projectContainer.HasProject() || string.IsNullOrWhiteSpace(Project.First().Name))
            {
                return;
            }
            if (!Directory.Exists(_projectContainer.ProjectPath))
            {
                Directory.CreateDirectory(_projectContainer.ProjectPath);
            }
            _userSettings = _userSettingsCache.GetUserSettings();
            InitializeViewAirLink();
        }));

        private RelayCommand _findViewAirCommand;

        public RelayCommand FindViewAirCommand => _findViewAirCommand ?? (_findViewAirCommand = new RelayCommand(async () => await BrowseForViewAirAsync()));


        private async Task BrowseForViewAirAsync()
        {
            // A cancelled dialog returns null, and a file that no longer exists is ignored as
            // well; neither changes the current path.
            var textFile = _fileDialogService.ShowSingleFileDialog("Exe file|*.exe", "Select ViewAir.exe");
            if (textFile == null || !textFile.Exists)
            {
                return;
            }
            ViewAirPath = textFile.FullName;
            IsViewAirAvailable = true;
            // Persisted first, then copied into the cached settings object; this needs
            // _userSettings to have been loaded by LoadedCommand.
            await _userSettingsService.SaveViewAirPathAsync(ViewAirPath);
            _userSettings.ViewAirPath = ViewAirPath;
        }

        public void LaunchViewAir()
        {
            if (string.IsNullOrWhiteSpace(ViewAirPath))
            {
                return;
            }

            // Starts the executable at the stored path as a separate process.
            Process.Start(ViewAirPath);
        }

        private void InitializeViewAirLink()
        {
            // Example: if both the install path and a user-chosen path exist, the install path
            // wins, so a browsed choice applies only while the install path is missing.
            if (File.Exists(_baseViewAirPath))
            {
                IsViewAirAvailable = true;
                ViewAirPath = _baseViewAirPath;
            }
            else if (File.Exists(_userSettings.ViewAirPath))
            {
                IsViewAirAvailable = true;
                ViewAirPath = _userSettings.ViewAirPath;
            }
            else
            {
                // With neither file present, Play is disabled and the path is cleared.
                IsViewAirAvailable = false;
                ViewAirPath = String.Empty;
            }
        }

        public RelayCommand<BaseMetroDialog> CloseDialogCommand => new RelayCommand<BaseMetroDialog>(async (dialog) => await CloseDialogAsync());
    }
}
