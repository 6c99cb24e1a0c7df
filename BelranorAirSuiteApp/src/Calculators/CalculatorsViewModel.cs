/*
 * Runs a project's calculator screen. It builds the child view models, loads the project's
 * calculators through the factory, saves the active calculator on each change, deletes calculators
 * and renders a calculator report. Saves run one at a time through IsInProgress and a single
 * pending flag, so changes that arrive during a save collapse into one follow-up save started from
 * a finally block. Project state is shared through the project container, whose project
 * LoadedCommand may replace with a freshly fetched copy before building calculators. Dialogs go
 * through the dialog coordinator, and this model opens a new one only when none is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Calculators.Controls.Main;
using Belranor.AirSuite.App.Projects;
using Belranor.AirSuite.App.Projects.Controls;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuthModels.UserActivities;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Service.Models;
using Belranor.AirSuite.Service.Models.Calculators;
using Belranor.AirSuite.Service.Models.Reports;
using Belranor.AirSuite.Service.Reporting;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.App.Calculators
{
    using EventArgs = System.EventArgs;
    public class CalculatorsViewModel : ViewModelBase
    {
        private readonly IDialogCoordinator _dialogCoordinator;

        private readonly ICalculatorFactory _calculatorFactory;

        private readonly IProjectContainer _projectContainer;

        private readonly IReportGenerator _reportGenerator;

        private readonly ICalculatorService _calculatorService;

        private readonly IProjectService _projectService;

        /// <summary>
        /// Most child view models come from the service locator, while the selected-calculators,
        /// type and summary models are created directly; the site model gets this instance as its
        /// parent.
        /// </summary>
        public CalculatorsViewModel(IProjectContainer projectContainer, IDialogCoordinator dialogCoordinator, ICalculatorFactory calculatorFactory, IReportGenerator reportGenerator, ICalculatorService calculatorService, IProjectService projectService)
        {
            _dialogCoordinator = dialogCoordinator;
            _calculatorFactory = calculatorFactory;
            _reportGenerator = reportGenerator;
            _calculatorService = calculatorService;
            _projectService = projectService;
            _projectContainer = projectContainer;

            SelectedCustomerViewModel = ServiceLocator.Current.GetInstance<SelectedCustomerViewModel>();
            AddCalculatorViewModel = ServiceLocator.Current.GetInstance<AddCalculatorViewModel>();
            SelectedCalculatorsViewModel = new SelectedCalculatorsViewModel();
            CalculatorSiteViewModel = ServiceLocator.Current.GetInstance<CalculatorSiteViewModel>();
            CalculatorSiteViewModel.SetParent(this);
            CalculatorTypeViewModel = new CalculatorTypeViewModel();            
            ActiveCalculatorViewModel = ServiceLocator.Current.GetInstance<ActiveCalculatorViewModel>();
            CalculatorSummaryViewModel = new CalculatorSummaryViewModel();

            // Every change raised by the active calculator triggers a save; SaveCalculatorsAsync
            // runs one more save for a change that arrives while a save is running.
            ActiveCalculatorViewModel.CalculatorModified += CalculatorModified;

            ProjectNameViewModel = ServiceLocator.Current.GetInstance<ProjectNameViewModel>();
            // A project name change is saved by the name view model itself, not through the
            // calculator save path.
            ProjectNameViewModel.ProjectNameChanged += async (sender, args) => await ProjectNameViewModel.SaveProjectNameAsync();
        }

        /// <summary>
        /// This reads the container on every access, so after LoadedCommand calls Set it returns
        /// the reloaded project.
        /// </summary>
        public Option<Project> Project => _projectContainer.Project;

        public ProjectNameViewModel ProjectNameViewModel { get; set; }

        public SelectedCustomerViewModel SelectedCustomerViewModel { get; set; }
        
        public AddCalculatorViewModel AddCalculatorViewModel { get; set; }
        
        public SelectedCalculatorsViewModel SelectedCalculatorsViewModel { get; set; }

        public CalculatorSiteViewModel CalculatorSiteViewModel { get; set; }

        public CalculatorTypeViewModel CalculatorTypeViewModel { get; set; }

        public ActiveCalculatorViewModel ActiveCalculatorViewModel { get; set; }

        public CalculatorSummaryViewModel CalculatorSummaryViewModel { get; set; }

        public BaseMetroDialog ActiveDialog { get; set; }

        private bool _isInProgress;
        public bool IsInProgress
        {
            get => _isInProgress;
            set => Set(ref _isInProgress, value);
        }

        /// <summary>
        /// Set by a save call that arrives while IsInProgress is set. It records at most one
        /// pending save however many calls arrive, and it is cleared just before that save runs.
        /// </summary>
        private bool _saveRequested;

        private bool _isCalculatorSelected;
        public bool IsCalculatorSelected
        {
            get => _isCalculatorSelected;
            set => Set(ref _isCalculatorSelected, value);
        }

        private RelayCommand _loadedCommand;
        public RelayCommand LoadedCommand => _loadedCommand ?? (_loadedCommand = new RelayCommand(async () =>
        {
            // With no project in the container, nothing is loaded and the calculator list is left
            // as it was.
            if (!Project.Any())
            {
                return;
            }

            // A project with an empty Id has not been stored, so it is used as it stands.
            // Otherwise it is fetched again and stored back with the container's current customer.
            if (Project.First().Id != Guid.Empty)
            {
                Project project = await _projectService.Get(_projectContainer.Project.First().Id);
                _projectContainer.Set(project, _projectContainer.Customer.First());
            }
            
            await CalculatorSiteViewModel.LoadAsync();

            var calculators = new List<ICalculator>();

            // Entities are initialized one at a time with each call awaited, so the resulting list
            // follows the project's order.
            foreach (Calculator calculatorEntity in Project.First().Calculators)
            {
                ICalculator calculator = await _calculatorFactory.InitializeAsync(calculatorEntity);
                calculators.Add(calculator);
            }

            SelectedCalculatorsViewModel.SetCalculators(calculators);
        }));

        public async Task ShowDialogAsync(BaseMetroDialog dialog)
        {
            // If the coordinator already shows a dialog for this context, the new one is dropped
            // rather than queued, and ActiveDialog keeps pointing at the earlier dialog.
            if (await _dialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(this) != null)
            {
                return;
            }

            ActiveDialog = dialog;
            await _dialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }

        public async Task CloseDialogAsync()
        {
            // Only the dialog recorded in ActiveDialog is hidden; with none recorded, the call
            // does nothing.
            if (ActiveDialog == null)
            {
                return;
            }

            await _dialogCoordinator.HideMetroDialogAsync(this, ActiveDialog);

            ActiveDialog = null;
        }

        /// <summary>
        /// Saves the active calculator and merges the saved copy into the project's list. A call
        /// made while IsInProgress is set returns at once and marks one more save, which runs
        /// after the current save finishes.
        /// </summary>
        public async Task SaveCalculatorsAsync()
        {
            if (IsInProgress)
            {
                _saveRequested = true;
                return;
            }
            try
            {
                IsInProgress = true;
                // This is read before any await, so the entry replaced later is the one selected
                // when the save began, even if the selection moves in the meantime.
                var selectedCalculator = SelectedCalculatorsViewModel.SelectedCalculator;
                var calculatorEntity = ActiveCalculatorViewModel.ActiveCalculator.GetCalculator();
                calculatorEntity.ProjectId = Project.First().Id;

                // An entity with an empty Id gets the project Id copied into its inputs and
                // outputs; stored entities keep their values.
                if (calculatorEntity.Id == Guid.Empty)
                {
                    foreach (var input in calculatorEntity.Inputs)
                    {
                        input.ProjectId = calculatorEntity.ProjectId;
                    }
                    foreach (var output in calculatorEntity.Outputs)
                    {
                        output.ProjectId = calculatorEntity.ProjectId;
                    }
                }
                
                Calculator savedCalculator = await _calculatorService.SaveAsync(calculatorEntity);
                // From here the copy returned by the service stands in for the entity, so its Id
                // is the one matched below; for a new calculator, that is the Id the save
                // assigned.
                calculatorEntity = savedCalculator;

                var calculators = Project.First().Calculators;
                Calculator existingCalculatorEntity = calculators.FirstOrDefault(x => x.Id == calculatorEntity.Id);
                // A calculator missing from the list is appended, and the early return skips the
                // rebuild and replacement, though the finally block still runs any pending save.
                if (existingCalculatorEntity == null)
                {
                    calculators.Add(calculatorEntity);
                    return;
                }

                // Replacing at the same index keeps the list order: a match at index 2 of 4 is
                // removed, and the saved copy is inserted back at index 2.
                int index = calculators.IndexOf(existingCalculatorEntity);
                calculators.Remove(existingCalculatorEntity);
                calculators.Insert(index, calculatorEntity);

                ICalculator updatedCalculator = await _calculatorFactory.InitializeAsync(calculatorEntity);
                // A change made during the save lives only in the shown calculator, so the swap is
                // left to the save that follows. Otherwise the entry selected when the save began is
                // swapped for a copy rebuilt from the saved entity.
                if (_saveRequested)
                {
                    return;
                }
                SelectedCalculatorsViewModel.ReplaceCalculator(selectedCalculator, updatedCalculator);
            }
            finally
            {
                // This is cleared before the pending save runs, because otherwise that save would
                // see IsInProgress, set the flag again and return.
                IsInProgress = false;
                await SaveRequestedCalculatorAsync();
            }
        }

        /// <summary>
        /// Runs the save that a change made while IsInProgress was set asked for.
        /// </summary>
        private async Task SaveRequestedCalculatorAsync()
        {
            // The flag is cleared before the call so that a change during that save can set it
            // again, which chains at most one further save each time.
            if (_saveRequested)
            {
                _saveRequested = false;
                await SaveCalculatorsAsync();
            }
        }

        /// <summary>
        /// Removes the entity from the project's in-memory list and deletes it from the database.
        /// </summary>
        public async Task RemoveCalculatorAsync(ICalculator removed)
        {
            try
            {
                IsInProgress = true;
                // Removing the entity from the project list and deleting it both run on a
                // thread-pool thread; the selected-calculators list is not touched here.
                await Task.Run(async () =>
                {
                    var calculatorEntity = removed.GetCalculator();
                    Project.First().Calculators.Remove(calculatorEntity);
                    await _calculatorService.DeleteAsync(calculatorEntity);
                });
            }
            finally
            {
                IsInProgress = false;
            }
        }

        /// <summary>
        /// Wired to the active calculator's CalculatorModified event in the constructor, so each
        /// change goes through the serialized save path.
        /// </summary>
        private async void CalculatorModified(object sender, EventArgs eventArgs)
        {
            await SaveCalculatorsAsync();
        }

        /// <summary>
        /// Public so a summary change can be subscribed from elsewhere; it uses the same save path
        /// as a calculator change.
        /// </summary>
        public async void CalculatorSummaryChanged(object sender, EventArgs eventArgs)
        {
            await SaveCalculatorsAsync();
        }

        public async Task RenderCalculatorReportAsync()
        {
            // A calculator that was never saved has an empty Id, so no report is made until a save
            // has stored it.
            if (ActiveCalculatorViewModel.ActiveCalculator.GetCalculator().Id == Guid.Empty)
            {
                return;
            }

            try
            {
                IsInProgress = true;
                await Task.Run(async () =>
                {
                    // The report has a single section, built from the active calculator's current
                    // entity with this template.
                    var reportTemplate = new ReportTemplate
                    {
                        Id = 14
                    };
                    Calculator calculatorEntity = ActiveCalculatorViewModel.ActiveCalculator.GetCalculator();
                    var calculatorReportSection = new CalculatorReportSection(reportTemplate, calculatorEntity);
                    var sections = new List<IReportSection>
                    {
                        calculatorReportSection
                    };

                    IUserActivityService activityService = ServiceLocator.Current.GetInstance<IUserActivityService>();
                    // The activity is logged against the calculator's Id before the report is
                    // created.
                    await activityService.AddEventAsync(new SaveCalculatorReportUserActivity(), calculatorEntity.Id);

                    _reportGenerator.Create(Project.First(), sections, "Calculator Report");
                });
            }
            finally
            {
                IsInProgress = false;
                // A save requested while the report was rendering runs here, because IsInProgress
                // blocked saves during the rendering too.
                await SaveRequestedCalculatorAsync();
            }
        }
    }
}
