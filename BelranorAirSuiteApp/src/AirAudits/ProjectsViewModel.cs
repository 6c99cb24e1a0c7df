/*
 * Drives the projects screen: it loads customers and projects into a
 * CustomerProjectsListViewModel, follows the selected project's type summary, and runs create,
 * delete, copy and review-complete operations. The current project and customer live in the shared
 * IProjectContainer. These operations read it first and reset it afterwards, and the list view
 * model is edited or reloaded to match. Copying duplicates the project record, its audit-channel
 * JSON files and its project folder, then reprocesses and uploads each data file. Completing a
 * review pushes the project and a status through the cloud client before local data, the mapping
 * and the copy are deleted.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.Projects;
using Belranor.AirSuite.Service.Audits;
using Belranor.AirSuite.Service.Blobs;
using Belranor.AirSuite.Service.Projects;
using Belranor.AirSuite.Service.Services;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.IoServices;
using Belranor.AirSuite.Service.Users;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.AirAudits
{
    public class ProjectsViewModel : ViewModelBase
    {
        private readonly IProjectService _projectService;
        private readonly IDialogCoordinator _dialogCoordinator;
        private readonly IProjectContainer _projectContainer;
        private CustomerProjectsListViewModel _listViewModel;
        private readonly IProjectFactory _projectFactory;
        private readonly IFrameNavigationService _navigationService;
        private readonly ISharedProjectMappingRepository _sharedProjectMappingRepository;
        private readonly IDataFileProcessor _dataFileProcessor;
        private readonly IFileUploader _fileUploader;
        private readonly IProjectRepository _projectRepository;
        private readonly IUserActivityService _userActivityService;
        private readonly IAirSuiteClient _client;
        private readonly ILocationService _locationService;
        private ProjectTypeSummary _projectTypeSummary;
        /// <summary>
        /// Guards CompleteProjectReviewAsync against a second run while one is active, and is
        /// bindable so the view can reflect it.
        /// </summary>
        private bool _isCompleteReviewInProgress;
        private AddProjectViewModel _addProjectViewModel;
        private RelayCommand _loadedCommand;
        private RelayCommand _shareProjectCommand;
        private RelayCommand _deleteProjectCommand;
        private RelayCommand _completeProjectReviewCommand;

        /// <summary>
        /// The list view model is resolved through the service locator rather than passed in.
        /// Subscribing to its ProjectSelectionChanged here keeps ProjectTypeSummary in step with
        /// the list's selection for the life of this object.
        /// </summary>
        public ProjectsViewModel(IProjectContainer projectContainer, IDialogCoordinator dialogCoordinator, IProjectService projectService, IProjectFactory projectFactory, IFrameNavigationService navigationService, ISharedProjectMappingRepository sharedProjectMappingRepository, IDataFileProcessor dataFileProcessor, IFileUploader fileUploader, IProjectRepository projectRepository, IUserActivityService userActivityService, IAirSuiteClient client, ILocationService locationService)
        {
            _projectContainer = projectContainer;
            _dialogCoordinator = dialogCoordinator;
            _projectService = projectService;
            _projectFactory = projectFactory;
            _navigationService = navigationService;
            _sharedProjectMappingRepository = sharedProjectMappingRepository;
            _dataFileProcessor = dataFileProcessor;
            _fileUploader = fileUploader;
            _projectRepository = projectRepository;
            _userActivityService = userActivityService;
            _client = client;
            _locationService = locationService;

            ListViewModel = ServiceLocator.Current.GetInstance<CustomerProjectsListViewModel>();
            AddProjectViewModel = new AddProjectViewModel(projectRepository);
            ListViewModel.ProjectSelectionChanged += OnProjectSelectionChanged;
        }

        public ProjectTypeSummary ProjectTypeSummary
        {
            get => _projectTypeSummary;
            set => Set(ref _projectTypeSummary, value);
        }

        /// <summary>
        /// This handler runs as async void from the event, so query exceptions are not returned to
        /// the raiser. A null selection or one with an empty id resets the summary to a fresh empty
        /// ProjectTypeSummary without querying.
        /// </summary>
        private async void OnProjectSelectionChanged(object sender, Project e)
        {
            if (e == null || e.Id == Guid.Empty)
            {
                ProjectTypeSummary = new ProjectTypeSummary();
                return;
            }

            // A new data context and unit of work is created per selection and disposed only after
            // the awaited query finishes.
            using (var uow = new UnitOfWork(new BelranorDataContext()))
            {
                ProjectTypeSummary = await uow.Projects.GetProjectTypeSummaryAsync(e.Id);
            }
        }

        public bool IsCompleteReviewInProgress
        {
            get => _isCompleteReviewInProgress;
            set => Set(ref _isCompleteReviewInProgress, value);
        }

        public AddProjectViewModel AddProjectViewModel
        {
            get => _addProjectViewModel;
            set => Set(ref _addProjectViewModel, value);
        }

        public RelayCommand LoadedCommand
        {
            get
            {
                // The command is created once and cached. Customers load before the factory
                // initializes, because the two awaits run in sequence.
                return _loadedCommand ?? (_loadedCommand = new RelayCommand(async () =>
                {

                    await GetCustomersAsync();
                    await _projectFactory.InitializeAsync();
                }));
            }
        }

        public CustomerProjectsListViewModel ListViewModel
        {
            get => _listViewModel;
            set => Set(ref _listViewModel, value);
        }

        public RelayCommand<BaseMetroDialog> ShowDialogCommand
        {
            get
            {
                // A new command object is returned on each get, and a null dialog parameter is
                // ignored.
                return new RelayCommand<BaseMetroDialog>(async (dialog) =>
                {
                    if (dialog != null)
                    {
                        await ShowDialogAsync(dialog);
                    }
                });
            }
        }

        /// <summary>
        /// Only one Metro dialog is shown at a time. If the coordinator already reports a current
        /// dialog for this context, the request is dropped rather than queued.
        /// </summary>
        public async Task ShowDialogAsync(BaseMetroDialog dialog)
        {
            var currentDialog = await _dialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(this);

            if (currentDialog != null)
            {
                return;
            }

            await _dialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }

        public async Task CloseDialogAsync(CustomDialog dialog)
        {
            if (dialog == null)
            {
                return;
            }

            await _dialogCoordinator.HideMetroDialogAsync(this, dialog);
        }

        public async Task GetCustomersAsync()
        {
            await ListViewModel.Load();
        }

        /// <summary>
        /// Copies the selected company customer into a new ProjectCustomer and builds the project
        /// through the factory with the customer's location. It names the project from
        /// AddProjectViewModel (trimmed), saves it, and makes the saved result current in the
        /// container.
        /// </summary>
        public async Task<Project> SaveProjectAsync()
        {
            var customer = new ProjectCustomer();
            var companyCustomer = ListViewModel.SelectedCustomer;

            // The list entry named "Shared Projects" cannot own a new project. ArgumentException
            // is thrown before any lookup or save.
            if (companyCustomer.Name == "Shared Projects")
            {
                throw new ArgumentException("Invalid Customer: " + companyCustomer.Name);
            }

            customer.Name = companyCustomer.Name;
            customer.Address = companyCustomer.Address;
            customer.City = companyCustomer.City;
            customer.State = companyCustomer?.Location?.Name;
            customer.DateCreated = companyCustomer.DateCreated;
            customer.State = companyCustomer.Location?.Name;
            customer.PostalCode = companyCustomer.PostalCode;
            customer.PhoneNumber = companyCustomer.PhoneNumber;
            customer.Website = companyCustomer.Website;

            // The location is fetched by LocationId through the location service, separately from
            // the customer's Location, which is only used for the State text.
            var location = await _locationService.Get(ListViewModel.SelectedCustomer.LocationId);

            var project = _projectFactory.Create(ListViewModel.SelectedCustomer, location);
            project.Name = AddProjectViewModel.Name.Trim();
            project.ProjectCustomer = customer;

            var newProject = await _projectService.SaveAsync(project);

            // The container holds the instance returned by SaveAsync, paired with the selected
            // customer.
            _projectContainer.Set(newProject, ListViewModel.SelectedCustomer);

            return project;
        }

        public RelayCommand ShareProjectCommand
        {
            get
            {
                return _shareProjectCommand ?? (_shareProjectCommand = new RelayCommand(async () =>
                {
                    _navigationService.NavigateTo("ShareProject");
                }));
            }
        }

        public RelayCommand DeleteProjectCommand
        {
            get
            {
                return _deleteProjectCommand ?? (_deleteProjectCommand = new RelayCommand(async () =>
                {
                    await DeleteProjectAsync();
                }));
            }
        }

        /// <summary>
        /// Acts on the first project in the container, and First throws InvalidOperationException
        /// when it holds none. The project leaves the list before the service delete, so the list
        /// has already dropped it even if Delete throws. The container keeps the selected customer
        /// but no project.
        /// </summary>
        private async Task DeleteProjectAsync()
        {
            var project = _projectContainer.Project.First();
            ListViewModel.Remove(project);
            await _projectService.Delete(project);
            _projectContainer.Set(null, ListViewModel.SelectedCustomer);
            ListViewModel.SelectedProject = null;
        }

        public RelayCommand CompleteProjectReviewCommand
        {
            get
            {
                return _completeProjectReviewCommand ?? (_completeProjectReviewCommand = new RelayCommand(async () =>
                {
                    await CompleteProjectReviewAsync();
                }));
            }
        }

        /// <summary>
        /// Order matters: the project and a review status go to the cloud first, and only after
        /// both succeed are local folders, the review mapping and the local copy removed.
        /// </summary>
        private async Task CompleteProjectReviewAsync()
        {
            if (IsCompleteReviewInProgress)
            {
                return;
            }

            // This is set only after both cloud calls succeed. The finally block checks it, so a
            // later failure in local cleanup still clears the selection and navigates to Projects.
            var isCloudCompleteSuccess = false;
            IsCompleteReviewInProgress = true;

            try
            {
                var projectId = _projectContainer.Project.First().Id;
                var sharedProjectMappings = await _sharedProjectMappingRepository.GetAsync();
                // The open project is the review copy, and its mapping supplies the id it was
                // copied from. If no mapping matches, First throws, the outer catch tracks it, and
                // nothing is sent or deleted.
                var originalProjectId = sharedProjectMappings.First(x => x.CopiedProjectId == projectId).OriginalProjectId;

                using (var uow = new UnitOfWork(new BelranorDataContext()))
                {
                    var project = await uow.Projects.GetAsync(projectId);
                    // A null result from either cloud call returns early through finally with the
                    // success flag still false, leaving local data and the mapping untouched.
                    var updatedProject = await _client.SaveProjectAsync(project);

                    if (updatedProject == null)
                    {
                        return;
                    }

                    // The status is filed against the original project id, with the copy's id
                    // attached.
                    var projectStatus = new Core.Projects.ProjectUserStatusResponse
                    {
                        ProjectId = originalProjectId,
                        StatusName = "Review Complete",
                        CopiedProjectId = projectId
                    };

                    var updatedProjectStatus = await _client.SaveProjectUserStatusesAsync(projectStatus);

                    if (updatedProjectStatus == null)
                    {
                        return;
                    }

                    isCloudCompleteSuccess = true;

                    // Delete the project's data directory and project folder
                    try
                    {
                        // The path resolves to CommonApplicationData, then the ProgramDataLocation
                        // setting, then Data\Projects\<projectId>. Failures in this block are only
                        // tracked, so mapping and project deletion still run.
                        var projectDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ConfigurationManager.AppSettings["ProgramDataLocation"], $"Data\\Projects\\{projectId}");

                        if (Directory.Exists(projectDataPath))
                        {
                            DirectoryManager.DeleteDirectoryRecursively(projectDataPath);
                        }

                        if (Directory.Exists(_projectContainer.ProjectPath))
                        {
                            DirectoryManager.DeleteDirectoryRecursively(_projectContainer.ProjectPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        _userActivityService.TrackException(ex);
                    }

                    // Delete project review mapping
                    await _sharedProjectMappingRepository.DeleteAsync(projectId);

                    // Delete shared project
                    await DeleteProjectAsync();
                }
            }
            catch (Exception ex)
            {
                _userActivityService.TrackException(ex);
            }
            finally
            {
                // The flag is cleared on every path, including early returns and caught
                // exceptions.
                IsCompleteReviewInProgress = false;

                if (isCloudCompleteSuccess)
                {
                    // Clears the container completely, customer included, and drops the copy from
                    // the list's Projects, but only while the container still reports a project.
                    if (_projectContainer.Project.Any())
                    {
                        var copiedProject = _projectContainer.Project.First();
                        _projectContainer.Set(null, null);
                        ListViewModel.Projects.Remove(copiedProject);
                    }

                    ListViewModel.SelectedProject = null;
                    _navigationService.NavigateTo("Projects");
                }
            }
        }

        /// <summary>
        /// Forwards to AddProjectViewModel, which must already exist; the constructor guarantees
        /// that.
        /// </summary>
        public void SetTopNav(TopNavDestination topNav)
        {
            _addProjectViewModel.SetTopNav(topNav);
        }

        /// <summary>
        /// The copy is saved and synced first, then made current. After that, ProjectPath in the
        /// container points at the copy's folder, and the files are copied, processed and uploaded
        /// into it.
        /// </summary>
        public async Task CopyProjectAsync()
        {
            // Captured up front so the same customer can be reselected after the list reloads at
            // the end.
            var selectedCustomer = _projectContainer.Customer.FirstOrDefault();
            // Read before the container switches to the copy, because ProjectPath is read again
            // afterwards as the copy's destination.
            var originalProjectPath = _projectContainer.ProjectPath;

            var project = await _projectRepository.GetAsync(_projectContainer.Project.First().Id);
            var copiedProject = project.Copy();
            // Picks a name not used by any project in the list; see GetUniqueName.
            var copiedName = GetUniqueName(project.Name);
            copiedProject.Name = copiedName;

            //The copied project needs to match the copied channel ids in the audit channels folder

            //Create dictionary from data file name and channel number to DataFileChannelHeader DataFileChannelId on the project being copied
            var dataFileChannelLookup = new Dictionary<Tuple<string, int>, Guid>();

            // The key is (file name, channel number) and the value is the original channel id. Add
            // throws ArgumentException if two channels share a key.
            foreach (var dataFile in project.AirAudit.DataFiles)
            {
                foreach (var channel in dataFile.Channels)
                {
                    var lookupKey = Tuple.Create(dataFile.FileName, channel.ChannelNumber);
                    dataFileChannelLookup.Add(lookupKey, channel.DataFileChannelId);
                }
            }

            // Copy original project's audit channels

            var programDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ConfigurationManager.AppSettings["ProgramDataLocation"], "Data\\Projects");
            // Path: ProgramData directory + Data\Projects + project id + Audit Channels
            var originalChannelPath = Path.Combine(programDataDirectory, project.Id.ToString(), "Audit Channels");
            // Path: ProgramData directory + Data\Projects + copied project id + Audit Channels
            var copiedChannelPath = Path.Combine(programDataDirectory, copiedProject.Id.ToString(), "Audit Channels");

            // Without an original audit channels folder, both the copy and the renaming are
            // skipped.
            if (Directory.Exists(originalChannelPath))
            {
                DirectoryCopy(originalChannelPath, copiedChannelPath);

                // Go through the audit channels in the copied project and change the name to the copied channel id
                foreach (var dataFile in copiedProject.AirAudit.DataFiles)
                {
                    foreach (var channel in dataFile.Channels)
                    {
                        var dataFileChannelLookupKey = Tuple.Create(dataFile.FileName, channel.ChannelNumber);
                        // The indexer throws KeyNotFoundException if the copy has a file and
                        // channel pair the original lacked.
                        var originalDataFileChannelId = dataFileChannelLookup[dataFileChannelLookupKey];
                        var originalChannelDataFile = Path.Combine(copiedChannelPath, $"{originalDataFileChannelId}.json");
                        var newChannelDataFile = Path.Combine(copiedChannelPath, $"{channel.DataFileChannelId}.json");

                        // Each channel file is renamed from the original channel id to the copy's
                        // id. File.Move throws if the source file is missing or a file with the
                        // new id already exists.
                        File.Move(originalChannelDataFile, newChannelDataFile);
                    }
                }
            }

            // The copy is synced with a fresh UTC timestamp before it becomes current in the
            // container, alongside the same first customer.
            copiedProject.DateModified = DateTime.UtcNow;
            await _projectService.FullSyncAsync(copiedProject);
            _projectContainer.Set(copiedProject, _projectContainer.Customer.First());

            // Copies the whole original project folder into the copy's folder.
            DirectoryCopy(originalProjectPath, _projectContainer.ProjectPath);

            foreach (var dataFile in copiedProject.AirAudit.DataFiles)
            {
                var fullFileName = Path.Combine(_projectContainer.ProjectPath, dataFile.FileName);
                // Files are processed and uploaded one at a time under "Data Files". An exception
                // stops the remaining files.
                await _dataFileProcessor.ProcessDatFileAsync(copiedProject.Id, fullFileName, copiedProject.AirAudit.DataFiles, -1, new List<string>());
                await _fileUploader.UploadFileAsync(fullFileName, copiedProject.Id, "Data Files");
            }

            // Report output is built only for an audit valid for reporting, and the factory is
            // resolved and disposed for this one build.
            if (copiedProject.AirAudit.IsAuditValidForReporting)
            {
                using (var auditOutputFactory = ServiceLocator.Current.GetInstance<IAuditOutputFactory>())
                {
                    var projectPath = _projectContainer.ProjectPath;
                    await auditOutputFactory.BuildOutputAsync(copiedProject.AirAudit, copiedProject.Name, _projectContainer.Customer.First().Name, projectPath);
                }
            }

            // After the reload, First throws if the copy is missing from the reloaded Projects.
            await ListViewModel.Load();
            ListViewModel.SelectedCustomer = selectedCustomer;
            ListViewModel.SelectedProject = ListViewModel.Projects.First(x => x.Id == copiedProject.Id);
        }

        /// <summary>
        /// Copies recursively: a missing source is a silent no-op, the destination is created if
        /// absent, existing files are overwritten, and each subdirectory is copied through the same
        /// method.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                return;
            }

            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            FileInfo[] files = dir.GetFiles();

            foreach (FileInfo file in files)
            {
                string tempPath = Path.Combine(destDirName, file.Name);
                file.CopyTo(tempPath, true);
            }

            foreach (DirectoryInfo subdir in dirs)
            {
                string tempPath = Path.Combine(destDirName, subdir.Name);
                DirectoryCopy(subdir.FullName, tempPath);
            }
        }

        /// <summary>
        /// For "Pump", the name tried first is "Pump Copy". If that is taken, "Pump Copy2" follows,
        /// then "Pump Copy3", with no space before the number.
        /// </summary>
        private string GetUniqueName(string name)
        {
            var number = 1;
            var copiedName = name + " Copy";

            while (ListViewModel.Projects.Any(x => x.Name == copiedName))
            {
                number += 1;
                copiedName = $"{name} Copy{number}";
            }

            return copiedName;
        }
    }
}
