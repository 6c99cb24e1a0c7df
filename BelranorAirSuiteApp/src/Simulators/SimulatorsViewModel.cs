/*
 * Drives the simulators page for the project held in the project container. On load it can refresh
 * the project from the database, then fetches its simulators, builds an ISimulator for each
 * through the factory and stores a JSON snapshot as the unchanged baseline. Save, report and
 * logging output all write the edited simulators back and then reload them, which refreshes that
 * baseline. CanSave combines the validity of the simulator list and the project name, and also
 * gates the three commands. Leaving the page compares a fresh snapshot with the baseline to decide
 * whether there are unsaved changes.
 */
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MahApps.Metro.Controls.Dialogs;
using Newtonsoft.Json;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Projects;
using Belranor.AirSuite.App.Projects.Controls;
using Belranor.AirSuite.App.Reports.Dialogs;
using Belranor.AirSuite.App.Simulators.Controls.Main;
using Belranor.AirSuite.App.Simulators.Dialogs;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Service.Models.Simulators;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Simulators;
using Belranor.AirSuite.Service.Users;
using Microsoft.Practices.ServiceLocation;

namespace Belranor.AirSuite.App.Simulators
{
  public class SimulatorsViewModel : ValidatedViewModel2
  {
    private readonly IDialogCoordinator _dialogCoordinator;
    private readonly ISimulatorFactory _simulatorFactory;
    private readonly IProjectContainer _projectContainer;
    private readonly IProjectService _projectService;
    private readonly IUserSettingsCache _userSettingsCache;
    /// <summary>
    /// The baseline and current snapshots both use these settings, so the two strings are built the
    /// same way; null members are left out and a RoundingJsonConverter with argument 3 is applied.
    /// </summary>
    private readonly JsonSerializerSettings _settings = new JsonSerializerSettings
    {
      NullValueHandling = NullValueHandling.Ignore,
      MissingMemberHandling = MissingMemberHandling.Ignore,
      Formatting = Formatting.None,
      DateFormatHandling = DateFormatHandling.IsoDateFormat,
      Converters = new List<JsonConverter> { new RoundingJsonConverter(3)},
    };
    /// <summary>
    /// Snapshot of the simulators as last loaded or saved; ConfirmLeavingPageAsync compares it with
    /// _currentJson.
    /// </summary>
    private string _unmodifiedJson;
    private string _currentJson;
    private Project _project;
    private bool _isActive;
    private bool _isAdminModeEnabled;
    private bool _isSimulatorSelected;
    private bool _canSave;

    public SimulatorsViewModel(IProjectContainer projectContainer,
      IDialogCoordinator dialogCoordinator,
      ISimulatorFactory simulatorFactory,
      IProjectService projectService,
      IUserSettingsCache userSettingsCache)
    {
      _dialogCoordinator = dialogCoordinator;
      _simulatorFactory = simulatorFactory;
      _projectService = projectService;
      _userSettingsCache = userSettingsCache;
      IsActive = false;
      _projectContainer = projectContainer;
      SelectedCustomerViewModel = ServiceLocator.Current.GetInstance<SelectedCustomerViewModel>();
      AddSimulatorViewModel = ServiceLocator.Current.GetInstance<AddSimulatorViewModel>();
      SelectedSimulatorsViewModel = new SelectedSimulatorsViewModel();
      SimulatorVersionViewModel = new SimulatorVersionViewModel(this);
      SimulatorTypeViewModel = new SimulatorTypeViewModel();
      ActiveSimulatorViewModel = new ActiveSimulatorViewModel();
      SimulatorSaveAsViewModel = new SimulatorSaveAsViewModel();
      SimulatorSummaryViewModel = new SimulatorSummaryViewModel();
      // Changes in this view model's own invalid-property count and in the project name's count
      // both re-run UpdateIsSimulatorValid.
      InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

      ProjectNameViewModel = ServiceLocator.Current.GetInstance<ProjectNameViewModel>();
      ProjectNameViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
    }

    public bool HasProject() => _projectContainer.HasProject();

    public Project Project
    {
      get { return _project; }
      set { Set(ref _project, value); }
    }

    public ProjectNameViewModel ProjectNameViewModel { get; set; }

    public SelectedCustomerViewModel SelectedCustomerViewModel { get; set; }

    public AddSimulatorViewModel AddSimulatorViewModel { get; set; }

    public SelectedSimulatorsViewModel SelectedSimulatorsViewModel { get; set; }

    public SimulatorVersionViewModel SimulatorVersionViewModel { get; set; }

    public SimulatorTypeViewModel SimulatorTypeViewModel { get; set; }

    public ActiveSimulatorViewModel ActiveSimulatorViewModel { get; set; }

    public SimulatorSaveAsViewModel SimulatorSaveAsViewModel { get; set; }

    public SimulatorSummaryViewModel SimulatorSummaryViewModel { get; set; }

    public BaseMetroDialog ActiveDialog { get; set; }

    public bool IsActive
    {
      get { return _isActive; }
      set { Set(ref _isActive, value); }
    }

    public bool IsAdminModeEnabled
    {
      get => _isAdminModeEnabled;
      set => Set(ref _isAdminModeEnabled, value);
    }

    public bool IsSimulatorSelected
    {
      get => _isSimulatorSelected;
      set => Set(ref _isSimulatorSelected, value);
    }

    public bool CanSave
    {
      get => _canSave;
      set
      {
        // Set returns false when the value is unchanged. Raising CanExecuteChanged makes the
        // commands re-run their CanExecute, which calls UpdateIsSimulatorValid and sets CanSave
        // again, so this guard ends that cycle.
        var changed = Set(ref _canSave, value);
        if (!changed)
          return;

        SaveCommand.RaiseCanExecuteChanged();
        GenerateReportCommand.RaiseCanExecuteChanged();
        GenerateLoggingOutputCommand.RaiseCanExecuteChanged();
      }
    }

    private RelayCommand _loadedCommand;

    public RelayCommand LoadedCommand => _loadedCommand ?? (_loadedCommand = new RelayCommand(
      async () =>
      {
        // An empty container means no project is open, so nothing is loaded.
        if (!_projectContainer.Project.Any())
          return;

        // A Guid.Empty id marks a project that has not been saved yet, so there is no database
        // copy to reload; otherwise the fresh copy replaces the container's project, together with
        // its first customer.
        if (_projectContainer.Project.First().Id != System.Guid.Empty)
        {
          var projectFromDb = await _projectService.Get(_projectContainer.Project.First().Id);
          _projectContainer.Set(projectFromDb, _projectContainer.Customer.First());
        }

        Project = _projectContainer.Project.First();
        IsAdminModeEnabled = _userSettingsCache.GetAdminMode();

        using (var simulatorService = ServiceLocator.Current.GetInstance<ISimulatorService>())
        {
          var sims = await simulatorService.GetAsync(Project.Id);
          // The baseline is taken from the service models before the factory turns them into
          // ISimulator objects.
          _unmodifiedJson = JsonConvert.SerializeObject(sims, _settings);

          SelectedSimulatorsViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

          var simulators = new List<ISimulator>();
          foreach (var sim in sims)
          {
            // Simulators are built one at a time, each awaited in turn, so the list keeps the
            // order the service returned.
            simulators.Add(await _simulatorFactory.InitializeAsync(sim));
          }
          await SelectedSimulatorsViewModel.SetSimulatorsAsync(simulators);
        }

        // Sets CanSave from the loaded state so the command buttons start out enabled or disabled
        // correctly.
        UpdateIsSimulatorValid();
      }));

    public RelayCommand NavigateToDirectoryCommand => new RelayCommand(
      async () =>
      {
        if (!_projectContainer.Project.Any())
          return;

        // The folder is created first so that Process.Start has an existing path to open.
        if (!Directory.Exists(_projectContainer.ProjectPath))
        {
          Directory.CreateDirectory(_projectContainer.ProjectPath);
        }

        Process.Start(_projectContainer.ProjectPath);
      });

    public RelayCommand<BaseMetroDialog> ShowDialogCommand => new RelayCommand<BaseMetroDialog>(
      async (dialog) => await ShowDialogAsync(dialog));

    public async Task ShowDialogAsync(BaseMetroDialog dialog)
    {
      // Only one dialog is shown at a time; while any dialog is open, this call returns without
      // showing the new one.
      if (await _dialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(this) != null)
        return;

      // Kept so that CloseDialogAsync knows which dialog to hide; the close command ignores its
      // own parameter.
      ActiveDialog = dialog;
      await _dialogCoordinator.ShowMetroDialogAsync(this, dialog);
    }

    public RelayCommand<BaseMetroDialog> CloseDialogCommand => new RelayCommand<BaseMetroDialog>(
      async (dialog) => await CloseDialogAsync()
    );

    public async Task CloseDialogAsync()
    {
      if (ActiveDialog == null)
        return;

      await _dialogCoordinator.HideMetroDialogAsync(this, ActiveDialog);
      ActiveDialog = null;
    }

    private RelayCommand _generateLoggingOutputCommand;

    public RelayCommand GenerateLoggingOutputCommand =>
      _generateLoggingOutputCommand ?? (_generateLoggingOutputCommand = new RelayCommand(async () => await GenerateLoggingOutputAsync(),
      () => UpdateIsSimulatorValid()));

    public async Task GenerateLoggingOutputAsync()
    {
      try
      {
        IsActive = true;

        await UpdateAndSaveSimulatorsAsync();

        // UpdateAndSaveSimulatorsAsync clears IsActive in its finally block, so the busy flag is
        // set again for the logging step.
        IsActive = true;
        await ActiveSimulatorViewModel.GenerateLoggingOutputAsync(Project);

      }
      catch (OutOfMemoryException)
      {
        await ShowOutOfMemory();
      }
      catch (FileNotFoundException)
      {
        await ShowMissingFile();
      }
      catch (IOException e)
      {
        // An IOException is treated as a missing file only if its message contains this text; any
        // other IOException is rethrown. FileNotFoundException is caught first because it derives
        // from IOException.
        if (e.Message.Contains("Could not find file"))
        {
          await ShowMissingFile();
        }
        else
        {
          throw;
        }
      }
      finally
      {
        IsActive = false;
      }
    }

    private RelayCommand _generateReportCommand;

    public RelayCommand GenerateReportCommand => _generateReportCommand ?? (_generateReportCommand = new RelayCommand(
      async () => await UpdateAndGenerateReportAsync(),
      () => UpdateIsSimulatorValid()));

    public async Task UpdateAndGenerateReportAsync()
    {
      try
      {
        // The active simulator is applied and saved before GenerateReportAsync, which sets
        // IsActive again and saves once more before the report is made.
        await UpdateAndSaveSimulatorsAsync();

        await GenerateReportAsync();
      }
      catch (OutOfMemoryException)
      {
        await ShowOutOfMemory();
      }
      catch (FileNotFoundException)
      {
        await ShowMissingFile();
      }
      catch (IOException e)
      {
        if (e.Message.Contains("Could not find file"))
        {
          await ShowMissingFile();
        }
        else
        {
          throw;
        }
      }
    }

    private RelayCommand _saveCommand;

    public RelayCommand SaveCommand => _saveCommand ?? (_saveCommand = new RelayCommand(
      async () => await UpdateAndSaveSimulatorsAsync(), () => UpdateIsSimulatorValid()));

    public async Task UpdateAndSaveSimulatorsAsync()
    {
      try
      {
        IsActive = true;

        // Copies the active simulator's edits into its model before saving, so unapplied edits are
        // not lost.
        ActiveSimulatorViewModel.UpdateActiveSimulator();

        await SaveSimulatorsAsync();
      }
      finally
      {
        IsActive = false;
      }
    }

    private async Task ShowOutOfMemory()
    {
      var dialog = new FileProcessingOutOfMemoryDialog
      {
        DataContext = this,
      };
      await ShowDialogAsync(dialog);
    }

    private async Task ShowMissingFile()
    {
      var dialog = new MissingFileDialog
      {
        DataContext = this
      };
      await ShowDialogAsync(dialog);
    }

    private bool UpdateIsSimulatorValid()
    {
      // Example: a valid simulator list with an invalid project name gives false, which disables
      // Save, Report and Logging output.
      var isSimulatorValid = SelectedSimulatorsViewModel.IsValid && ProjectNameViewModel.IsValid;
      CanSave = isSimulatorValid;
      return CanSave;
    }

    private async Task SaveSimulatorsAsync()
    {
      // The project name is written before the project or its simulators are saved.
      await ProjectNameViewModel.SaveProjectNameIfChanged();

      var simulators = SelectedSimulatorsViewModel.Simulators.Select(x => x.GetSimulator()).ToList();
      // A new project is saved first so that the simulators can be stored under a real id.
      if (Project.Id == Guid.Empty)
      {
        var project = await _projectService.SaveAsync(Project);
        Project.Id = project.Id;
      }

      using (var simulatorService = ServiceLocator.Current.GetInstance<ISimulatorService>())
      {
        await simulatorService.SaveAsync(Project.Id, simulators);

        // Reloading after the save makes both the baseline and the editor reflect what was stored,
        // not the in-memory objects.
        var sims = await simulatorService.GetAsync(Project.Id);
        _unmodifiedJson = JsonConvert.SerializeObject(sims, _settings);
        Project.Simulators = sims;

        SelectedSimulatorsViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

        var updatedSimulators = new List<ISimulator>();
        foreach (var sim in sims)
        {
          updatedSimulators.Add(await _simulatorFactory.InitializeAsync(sim));
        }
      
        await SelectedSimulatorsViewModel.SetSimulatorsAsync(updatedSimulators);

        _unmodifiedJson = JsonConvert.SerializeObject(sims, _settings);
      }
    }

    public async Task GenerateReportAsync()
    {
      try
      {
        IsActive = true;

        await SaveSimulatorsAsync();
        await ActiveSimulatorViewModel.GenerateReport(Project);
      }
      finally
      {
        IsActive = false;
      }
    }

    private void ViewModelOnInvalidPropertyCountChanged(object sender, int i)
    {
      UpdateIsSimulatorValid();
    }

    /// <summary>
    /// Builds the current snapshot from the editors and marks unsaved changes when it differs from
    /// the baseline or when the project name was edited; the base class then asks the user.
    /// </summary>
    public override async Task<bool> ConfirmLeavingPageAsync()
    {
      try
      {
        var simulators = SelectedSimulatorsViewModel.Simulators.Select(x => x.GetSimulator()).ToList();
        _currentJson = JsonConvert.SerializeObject(simulators, _settings);
        this.HasUnsavedChanges = _unmodifiedJson != _currentJson || ProjectNameViewModel.ProjectNameIsModified();

        var confirmed = await base.ConfirmLeavingPageAsync();

        if (confirmed)
        {
          // The edited name is discarded only when the user agrees to leave.
          ProjectNameViewModel.ResetProjectName();
        }

        return confirmed;
      }
      catch (Exception ex)
      {
        var userActivityService = ServiceLocator.Current.GetInstance<IUserActivityService>();
        userActivityService.TrackException(ex);
        // After any failure the exception is tracked and leaving is allowed, so an error never
        // traps the user on the page.
        return true;
      }
    }

    public void Dispose()
    {
    }
  }
}
