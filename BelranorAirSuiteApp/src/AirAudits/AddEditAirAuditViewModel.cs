/*
 * Drives the add/edit screen for a project's air audit by coordinating child view models for
 * project name, site, utility, shifts, contacts, customer, data files and compressors.
 * LoadedCommand reloads the project, restores its data files, loads the children in parallel and
 * then calls SetProject, which fills the children and stores a JSON baseline of the audit.
 * Invalid-count events from four children call UpdateIsValid, which recomputes CanSave and in turn
 * refreshes SaveCommand and the data file view model. SaveAirAuditAsync builds the project from
 * the children through GetProject, stores it, reads it back, refills the children, renews the
 * baseline and may build report output. ConfirmLeavingPageAsync compares a fresh JSON snapshot
 * against the baseline to decide whether there are unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.ServiceLocation;
using MahApps.Metro.Controls.Dialogs;
using Newtonsoft.Json;
using Belranor.AirSuite.App.AirAudits.Controls;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.App.Projects;
using Belranor.AirSuite.App.Projects.Controls;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.AuthModels.UserActivities;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Audits;
using Belranor.AirSuite.Service.Models;
using Belranor.AirSuite.Service.Models.Audits;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Users;
using IAudit = Belranor.AirSuite.Core.Interfaces.IAudit;

namespace Belranor.AirSuite.App.AirAudits
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Saving needs the name, site, utility and shift children plus this object's own IsValid.
    /// Reporting also needs the data file and compressor children. The IDataErrorInfo members never
    /// report an error.
    /// </summary>
    public class AddEditAirAuditViewModel : ValidatedViewModel2, IDataErrorInfo, IAuditViewModel, IParentViewModel
    {
        private readonly ICustomerService _customerService;
        private readonly IProjectService _projectService;
        /// <summary>
        /// Set in SetProject and then changed in place by GetProject, which returns this same
        /// instance for saving.
        /// </summary>
        private Project _existingProject;
        /// <summary>
        /// Holds the audit as last loaded or saved. It is an EmptyAudit when the project had no
        /// AirAudit.
        /// </summary>
        private IAudit _existingAudit;
        private readonly IProjectContainer _projectContainer;
        private readonly IFrameNavigationService _navigationService;
        private readonly IDataFileProcessor _dataFileProcessor;
        private readonly IUserActivityService _userActivityService;
        private bool _isSavingInProgress;
        private bool _canSave;
        private bool _isLoadingInProgress;
        private string _customerName;
        private RelayCommand _loadedCommand;
        private RelayCommand _saveCommand;
        /// <summary>
        /// Created in SetProject. The baseline and current snapshots must use these same settings,
        /// because unsaved changes are found by plain string comparison.
        /// </summary>
        private JsonSerializerSettings _settings;
        /// <summary>
        /// Baseline JSON, written in SetProject (only when the project has an audit) and after
        /// every save.
        /// </summary>
        private string _unmodifiedJson;
        private string _currentJson;

        /// <summary>
        /// Only the project name, site, utility and shift children are subscribed for invalid-count
        /// changes. Data file and compressor validity is read only by IsAuditValidForReporting, so
        /// changes there do not refresh CanSave by themselves.
        /// </summary>
        public AddEditAirAuditViewModel(IProjectContainer projectContainer, ICustomerService customerService, IProjectService projectService, IFrameNavigationService navigationService, IDataFileProcessor dataFileProcessor, IUserActivityService userActivityService)
        {
            _customerService = customerService;
            _projectService = projectService;
            _navigationService = navigationService;
            _dataFileProcessor = dataFileProcessor;
            _userActivityService = userActivityService;
            AuditSiteViewModel = new AuditSiteViewModel(this);
            AuditUtilityViewModel = new AuditUtilityViewModel(this);
            AuditShiftViewModel = new AuditShiftViewModel();
            ProjectContactViewModel = new ProjectContactViewModel(this);
            ProjectCustomerViewModel = new ProjectCustomerViewModel(this);
            // Resolved from the service locator rather than created here. Its four events are all
            // handled by the methods below.
            AuditDataFileViewModel = ServiceLocator.Current.GetInstance<AuditDataFileViewModel>();
            AuditDataFileViewModel.RemoveDataFileClicked += AuditDataFileViewModelOnRemoveDataFileClicked;
            AuditDataFileViewModel.DataFilesAdded += AuditDataFileViewModelOnDataFilesAdded;
            AuditDataFileViewModel.SaveProject += AuditDataFileViewModelOnSaveProject;
            AuditDataFileViewModel.AddEmptyDataFileClicked += AuditDataFileViewModelOnAddEmptyDataFileClicked;
            AuditCompressorViewModel = new AuditCompressorViewModel(this);
            SelectedCustomerViewModel = ServiceLocator.Current.GetInstance<SelectedCustomerViewModel>();
            ProjectNameViewModel = ServiceLocator.Current.GetInstance<ProjectNameViewModel>();
            _projectContainer = projectContainer;
            ProjectNameViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            AuditSiteViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            AuditUtilityViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            AuditShiftViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
        }

        /// <summary>
        /// Navigates straight to the validation page without saving first, unlike the SaveProject
        /// handler.
        /// </summary>
        private void AuditDataFileViewModelOnAddEmptyDataFileClicked(object sender, EventArgs e)
        {
            _navigationService.NavigateTo("AuditDataFileValidation");
        }

        /// <summary>
        /// SaveAirAuditAsync's finally block sets CanSave to true, so navigation follows whenever
        /// the save returns normally. If the save throws, the exception leaves this handler before
        /// the navigation line.
        /// </summary>
        private async void AuditDataFileViewModelOnSaveProject(object sender, EventArgs e)
        {
            await SaveAirAuditAsync();
            if (CanSave) _navigationService.NavigateTo("AuditDataFileValidation");
        }

        /// <summary>
        /// Clears the data file view model's busy flag and passes its data-sufficiency result to
        /// the shift view model, which uses it when working out annual hours.
        /// </summary>
        private void AuditDataFileViewModelOnDataFilesAdded(object sender, IList<IDataFile> dataFiles)
        {
            AuditDataFileViewModel.UpdateInProgress = false;
            AuditShiftViewModel.SetIsInsufficientData(AuditDataFileViewModel.IsSufficientAuditData);
        }

        public SelectedCustomerViewModel SelectedCustomerViewModel { get; set; }

        public bool IsSavingInProgress
        {
            get { return _isSavingInProgress; }
            set { Set(ref _isSavingInProgress, value); }
        }

        public bool CanSave
        {
            get { return _canSave; }
            set
            {
                // Set returns false when the value is unchanged, so the data file view model and
                // the command are notified only on real transitions.
                if (Set(ref _canSave, value))
                {
                    AuditDataFileViewModel.UpdateCanSave(value);
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool IsLoadingInProgress
        {
            get { return _isLoadingInProgress; }
            set { Set(ref _isLoadingInProgress, value); }
        }

        public void UpdateIsValid()
        {
            UpdateIsAuditValidForSaving();
        }

        /// <summary>
        /// Each check can only clear allValid, and a null child counts as invalid. For example, if
        /// only the site child is invalid, CanSave becomes false and the result is false. Because
        /// the method writes CanSave, every call (including SaveCommand's CanExecute) can also
        /// raise command and data-file notifications. A requery caused by that notification finds
        /// the same value and stops.
        /// </summary>
        public bool UpdateIsAuditValidForSaving()
        {
            var allValid = true;
            if (ProjectNameViewModel == null || !ProjectNameViewModel.IsValid) allValid = false;
            if (AuditSiteViewModel == null || !AuditSiteViewModel.IsValid) allValid = false;
            if (AuditUtilityViewModel == null || !AuditUtilityViewModel.IsValid) allValid = false;
            if (AuditShiftViewModel == null || !AuditShiftViewModel.IsValid) allValid = false;
            if (!IsValid) allValid = false;
            CanSave = allValid;
            return CanSave;
        }

        /// <summary>
        /// Short-circuits in order. The first check also updates CanSave as a side effect, so
        /// calling this from GetProject refreshes save enablement too.
        /// </summary>
        public bool IsAuditValidForReporting()
        {
            if (!UpdateIsAuditValidForSaving()) return false;
            if (!AuditDataFileViewModel.IsValid) return false;
            if (!AuditCompressorViewModel.IsValid) return false;
            return true;
        }

        /// <summary>
        /// Reads the container on every access, so code that runs after _projectContainer.Set sees
        /// whatever the container now holds. It is queried with LINQ's Any, First and
        /// FirstOrDefault.
        /// </summary>
        public Option<Project> Project => _projectContainer.Project;

        public bool HasProject()
        {
            return _projectContainer.HasProject();
        }

        public ProjectNameViewModel ProjectNameViewModel { get; set; }

        public AuditUtilityViewModel AuditUtilityViewModel { get; set; }

        public AuditSiteViewModel AuditSiteViewModel { get; set; }

        public AuditShiftViewModel AuditShiftViewModel { get; set; }

        public ProjectContactViewModel ProjectContactViewModel { get; set; }

        public ProjectCustomerViewModel ProjectCustomerViewModel { get; set; }

        public string CustomerName
        {
            get { return _customerName; }
            set { Set(ref _customerName, value); }
        }

        public AuditDataFileViewModel AuditDataFileViewModel { get; set; }

        public AuditCompressorViewModel AuditCompressorViewModel { get; set; }

        /// <summary>
        /// Created once and cached. With no project it returns at once, but the finally block still
        /// clears the loading flag and re-runs validation.
        /// </summary>
        public RelayCommand LoadedCommand => _loadedCommand ?? (_loadedCommand = new RelayCommand(async () =>
                                             {
                                                 try
                                                 {
                                                     if (!Project.Any()) return;

                                                     await Task.Run(async () =>
                                                     {
                                                         // Only a project with a non-empty Id is re-fetched
                                                         // from the service. It is put back into the
                                                         // container with the customer already held there. A
                                                         // project with Guid.Empty keeps its in-memory state.
                                                         if (Project.First().Id != Guid.Empty)
                                                         {
                                                             var project = await _projectService.Get(Project.First().Id);
                                                             _projectContainer.Set(project, _projectContainer.Customer.First());
                                                         }

                                                         IsLoadingInProgress = true;

                                                         // Data files are restored before the children load,
                                                         // and SetProject later hands the audit's data files
                                                         // to the data file view model.
                                                         await RestoreDataFilesAsync();

                                                         // The four child loads and the customer fetch start
                                                         // without awaiting, so they run concurrently.
                                                         // SetProject waits until all five finish and then
                                                         // takes the fetched customer from
                                                         // customerTask.Result.
                                                         var siteTask = AuditSiteViewModel.LoadAsync();
                                                         var utilityTask = AuditUtilityViewModel.LoadAsync();
                                                         var compressorTask = AuditCompressorViewModel.LoadAsync();
                                                         var customerContactsTask = ProjectCustomerViewModel.LoadAsync();

                                                         var customerTask = _customerService.Get(Project.First().CustomerId);

                                                         await Task.WhenAll(siteTask,
                                                                            utilityTask,
                                                                            compressorTask,
                                                                            customerContactsTask,
                                                                            customerTask);

                                                         SetProject(Project.First(), customerTask.Result);
                                                     });
                                                 }
                                                 finally
                                                 {
                                                     IsLoadingInProgress = false;
                                                     UpdateIsValid();
                                                 }
                                             }));

        /// <summary>
        /// Skipped when there is no project or its name is null, empty or whitespace. Any exception
        /// is passed to the activity service and swallowed, so LoadedCommand goes on loading the
        /// children.
        /// </summary>
        private async Task RestoreDataFilesAsync()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(Project.FirstOrDefault()?.Name)) return;

                await _dataFileProcessor.RestoreFilesAsync(_projectContainer.ProjectPath, Project.First().Id, Project.First().AirAudit.DataFiles);
            }
            catch (Exception ex)
            {
                _userActivityService.TrackException(ex);
            }
        }

        /// <summary>
        /// A new command is created on each get. The folder is created when absent so that
        /// Process.Start receives an existing path. The lambda is async but awaits nothing.
        /// </summary>
        public RelayCommand NavigateToDirectoryCommand
        {
            get
            {
                return new RelayCommand(async () =>
                {
                    if (!_projectContainer.Project.Any()) return;
                    if (!Directory.Exists(_projectContainer.ProjectPath))
                        Directory.CreateDirectory(_projectContainer.ProjectPath);
                    Process.Start(_projectContainer.ProjectPath);
                });
            }
        }

        /// <summary>
        /// Customer and contacts are set before the EmptyAudit check, so they appear even when the
        /// project has no audit. In that case the audit children are not filled and _unmodifiedJson
        /// keeps its earlier value (null on first load). ConfirmLeavingPageAsync then sees a
        /// difference from any serialized audit.
        /// </summary>
        public void SetProject(Project project, Customer customer)
        {
            _existingProject = project;

            _settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                Formatting = Formatting.None,
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                Converters = new List<JsonConverter>
                {
                    new RoundingJsonConverter(3)
                }
            };

            // The stored AirAudit is used through IAudit. A null audit is replaced by
            // EmptyAudit.Create() so the check below can tell the two cases apart.
            _existingAudit = (IAudit)_existingProject.AirAudit ?? EmptyAudit.Create();

            ProjectCustomerViewModel.SetCustomer(_existingProject.ProjectCustomer, customer.Name);
            CustomerName = customer.Name;
            ProjectContactViewModel.SetContacts(_existingProject.Contacts);

            if (_existingAudit is EmptyAudit) return;

            AuditUtilityViewModel.SetSelectedUtility(_existingAudit.Utility);
            AuditSiteViewModel.SetSelectedSite(_existingAudit.Site);
            AuditDataFileViewModel.SetSelectedDataFiles(_existingAudit.DataFiles, project);
            AuditShiftViewModel.SetShifts(_existingAudit.ShiftSet, AuditDataFileViewModel.IsSufficientAuditData);
            AuditCompressorViewModel.SetSelectedCompressors(_existingAudit.Compressors);
            // Copies the shift view model's annual hours and data-sufficiency flag into the audit
            // before serializing, so the baseline holds these values as the shift child now
            // reports them.
            project.AirAudit.AnnualHours = AuditShiftViewModel.AnnualHours;
            project.AirAudit.IsSufficientAuditData = AuditShiftViewModel.IsSufficientAuditData;
            _unmodifiedJson = JsonConvert.SerializeObject(project.AirAudit, _settings);
        }

        public ObservableCollection<IDataFile> GetDataFiles()
        {
            return AuditDataFileViewModel.DataFiles;
        }

        /// <summary>
        /// CanExecute re-runs the full save validation on every query instead of only reading
        /// CanSave.
        /// </summary>
        public RelayCommand SaveCommand => _saveCommand ?? (_saveCommand = new RelayCommand(async () => await SaveAirAuditAsync(), () => UpdateIsAuditValidForSaving()));

        /// <summary>
        /// CanSave is cleared and the busy flag raised for the whole operation. The finally block
        /// sets CanSave back to true and clears the busy flag whether the save succeeded or threw.
        /// It does not re-check validity.
        /// </summary>
        public async Task SaveAirAuditAsync()
        {
            try
            {
                CanSave = false;
                IsSavingInProgress = true;

                await Task.Run(async () =>
                {
                    // The project name is saved first, so GetProject reads the current name for
                    // the project record.
                    await ProjectNameViewModel.SaveProjectNameIfChanged();
                    var project = GetProject();

                    await _projectService.Save(project);
                    // Reading back by Id means the children, _existingAudit and the new baseline
                    // all reflect what the service stored, not the in-memory object that was
                    // passed to Save.
                    project = await _projectService.Get(_existingProject.Id);

                    AuditUtilityViewModel.SetSelectedUtility(project.AirAudit.Utility);
                    AuditSiteViewModel.SetSelectedSite(project.AirAudit.Site);
                    AuditDataFileViewModel.SetSelectedDataFiles(project.AirAudit.DataFiles, project);
                    AuditShiftViewModel.SetShifts(project.AirAudit.ShiftSet, AuditDataFileViewModel.IsSufficientAuditData);
                    AuditCompressorViewModel.SetSelectedCompressors(project.AirAudit.Compressors);
                    _existingAudit = project.AirAudit;
                    await ServiceLocator.Current.GetInstance<IUserActivityService>().AddEventAsync(new SaveAuditUserActivity(), project.Id);
                    _unmodifiedJson = JsonConvert.SerializeObject(project.AirAudit, _settings);
                    
                    // Output is built only when the stored flag, computed in GetProject, says the
                    // audit is valid for reporting. The factory is disposed by the using block
                    // once the build completes.
                    if (project.AirAudit.IsAuditValidForReporting)
                    {
                        using (var auditOutputFactory = ServiceLocator.Current.GetInstance<IAuditOutputFactory>())
                        {
                            var projectPath = _projectContainer.ProjectPath;
                            await auditOutputFactory.BuildOutputAsync(project.AirAudit, ProjectNameViewModel.ProjectName.Trim(), CustomerName, projectPath);
                        }
                    }
                });
            }
            finally
            {
                CanSave = true;
                IsSavingInProgress = false;
            }
        }

        /// <summary>
        /// Reuses the existing AirAudit object when there is one, otherwise starts a new one. It
        /// writes the screen state into _existingProject and returns that same instance.
        /// ConfirmLeavingPageAsync calls it too, so the in-memory project changes even when the
        /// user leaves without saving.
        /// </summary>
        private Project GetProject()
        {
            var audit = _existingAudit as AirAudit ?? new AirAudit();
            _existingProject.Name = ProjectNameViewModel.ProjectName.Trim();
            _existingProject.ProjectCustomer = ProjectCustomerViewModel.ProjectCustomer;
            _existingProject.Contacts = ProjectContactViewModel.Contacts;

            audit.Utility = AuditUtilityViewModel.GetUtility();
            audit.Site = AuditSiteViewModel.GetSite();
            audit.ShiftSet = AuditShiftViewModel.GetShiftSet();
            audit.DataFiles = AuditDataFileViewModel.GetDataFiles();
            audit.IsSufficientAuditData = AuditDataFileViewModel.IsSufficientAuditData;
            // Takes the shift view model's hours when shifts are manually overridden or data is
            // insufficient, and the constant otherwise. For example, no override with sufficient
            // data gives 8736. No override with insufficient data gives whatever
            // AuditShiftViewModel.AnnualHours holds.
            audit.AnnualHours = audit.ShiftSet.IsShiftManualOverride || !audit.IsSufficientAuditData
                ? AuditShiftViewModel.AnnualHours
                : 8736m;
            audit.Compressors = AuditCompressorViewModel.GetCompressors();
            // Also refreshes CanSave, through UpdateIsAuditValidForSaving.
            audit.IsAuditValidForReporting = IsAuditValidForReporting();

            // Renumbers compressors to match their current list positions. Three compressors left
            // after a removal get the indices 0, 1 and 2.
            for (var i = 0; i < audit.Compressors.Count; i++) audit.Compressors[i].Index = i;

            _existingProject.AirAudit = audit;
            return _existingProject;
        }

        /// <summary>
        /// Affected compressors are found in _existingAudit, the last loaded or saved audit, by
        /// matching the file's channel ids against each compressor's power or pressure channel.
        /// With no matches the file is removed at once. Otherwise a confirmation dialog lists the
        /// affected compressors.
        /// </summary>
        private async void AuditDataFileViewModelOnRemoveDataFileClicked(object sender, IDataFile e)
        {
            var channelIds = e.Channels.Select(x => x.DataFileChannelId).ToList();
            var compressors = _existingAudit.Compressors.Where(x => channelIds.Contains(x.PowerChannelId) || channelIds.Contains(x.PressureChannelId)).ToList();
            var dialog = new RemoveDataFileConfirmationDialog();

            if (!compressors.Any())
            {
                AuditDataFileViewModel.RemoveDataFile(e);
                AuditDataFileViewModel.UpdateInProgress = false;
            }
            else
            {
                var viewModel = new RemoveDataFileConfirmationViewModel(e, compressors);

                // Every path that ends the dialog (cancel or removal) clears UpdateInProgress, as
                // the direct removal branch does.
                viewModel.Cancel += async (o, eventArgs) => { await CloseDialogAsync(); AuditDataFileViewModel.UpdateInProgress = false; };

                // Copies the list with ToList and then removes each compressor from the compressor
                // view model. The dialog is not closed here; closing is left to the RemoveDataFile
                // handler.
                viewModel.RemoveCompressors += (o, list) => { list.ToList().ForEach(i => { AuditCompressorViewModel.RemoveCompressor(i); }); };

                viewModel.RemoveDataFile += async (o, file) =>
                                            {
                                                AuditDataFileViewModel.RemoveDataFile(file);
                                                await CloseDialogAsync();
                                                AuditDataFileViewModel.UpdateInProgress = false;
                                            };

                dialog.DataContext = viewModel;
                await ShowDialogAsync(dialog);
            }
        }

        /// <summary>
        /// Always reports no column error and no object error. Validity comes from the base class
        /// and the children instead.
        /// </summary>
        public string this[string columnName] => string.Empty;

        public string Error => null;

        /// <summary>
        /// Performs no cleanup. The handlers attached in the constructor stay attached.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Only the AirAudit is serialized, and the project name lives outside it, so name edits
        /// are checked separately through ProjectNameIsModified. For example, changing only the
        /// site alters the JSON and sets HasUnsavedChanges.
        /// </summary>
        public override async Task<bool> ConfirmLeavingPageAsync()
        {
            var project = GetProject();

            _currentJson = JsonConvert.SerializeObject(project.AirAudit, _settings);

            HasUnsavedChanges = _unmodifiedJson != _currentJson || ProjectNameViewModel.ProjectNameIsModified();
            var result = await base.ConfirmLeavingPageAsync();
            // Runs only when the base class allows leaving. The name view model is reset so the
            // next visit does not start from a pending name edit.
            if (result) ProjectNameViewModel.ResetProjectName();
            return result;
        }

        /// <summary>
        /// The sender and count are ignored. Any change from a subscribed child triggers a full
        /// revalidation.
        /// </summary>
        private void ViewModelOnInvalidPropertyCountChanged(object sender, int i)
        {
            UpdateIsValid();
        }
    }
}
