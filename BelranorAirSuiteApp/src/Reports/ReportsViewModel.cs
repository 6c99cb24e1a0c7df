/*
 * Backs a project's reports screen. On load it refreshes the current project, reads every stored
 * report template and turns them into template view models for main reports, simulator reports,
 * standard graphs and calculators. Each enabled template's generated sections are appended to
 * CombinedReports and remembered in _templateSections, so they can later be taken out again as a
 * group. Sections move between CombinedReports and SelectedReports through the add and remove
 * methods. Exports run on a worker task with IsProcessing raised, and dialogs go through the
 * dialog coordinator one at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GongSolutions.Wpf.DragDrop.Utilities;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Projects.Controls;
using Belranor.AirSuite.App.Reports.Controls;
using Belranor.AirSuite.App.Reports.Dialogs;
using Belranor.AirSuite.App.Settings.Controls;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.AuthModels.UserActivities;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Service.Models;
using Belranor.AirSuite.Service.Models.Calculators;
using Belranor.AirSuite.Service.Models.Reports;
using Belranor.AirSuite.Service.Models.Simulators;
using Belranor.AirSuite.Service.Reporting;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Simulators;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.App.Reports
{
    public class ReportsViewModel : ViewModelBase
    {
        #region Fields

        private readonly IDialogCoordinator _dialogCoordinator;
        private readonly ICalculatorFactory _calculatorFactory;
        private readonly IReportService _reportService;
        private readonly IReportGenerator _reportGenerator;
        private readonly ISimulatorFactory _simulatorFactory;
        private readonly ISystemComparisonService _systemComparisonService;
        private readonly IProjectContainer _projectContainer;
        private readonly IProjectService _projectService;

        private RelayCommand _loadedCommand;
        private bool _isProcessing;
        private string _projectName;
        private BaseMetroDialog _activeDialog;
        /// <summary>
        /// Sections that go into the combined export; Setup fills it with the sections of every
        /// enabled template.
        /// </summary>
        private ObservableCollection<IReportSection> _combinedReports;
        /// <summary>
        /// Sections taken out of the combined list; the move methods shift sections between this
        /// list and CombinedReports.
        /// </summary>
        private ObservableCollection<IReportSection> _selectedReports;
        /// <summary>
        /// Keyed by the template view model instance and holding the sections that
        /// AddReportSectionsAsync last produced for it. Entries are overwritten on re-add and never
        /// removed, and RemoveReportSections reads them to know exactly which sections to drop.
        /// </summary>
        private readonly Dictionary<IReportTemplateViewModel, List<IReportSection>> _templateSections =
            new Dictionary<IReportTemplateViewModel, List<IReportSection>>();

        #endregion Fields

        #region Constructors

        public ReportsViewModel(IProjectContainer projectContainer, IDialogCoordinator dialogCoordinator,
            ICalculatorFactory calculatorFactory, ISimulatorFactory simulatorFactory, IReportService reportService,
            IReportGenerator reportGenerator, ISystemComparisonService systemComparisonService,
            IProjectService projectService)
        {
            _projectContainer = projectContainer;
            _dialogCoordinator = dialogCoordinator;
            _calculatorFactory = calculatorFactory;
            _simulatorFactory = simulatorFactory;
            _reportService = reportService;
            _reportGenerator = reportGenerator;
            _systemComparisonService = systemComparisonService;
            _projectService = projectService;

            // The customer, units and author view models are resolved from the service locator
            // rather than passed to the constructor.
            SelectedCustomerViewModel = ServiceLocator.Current.GetInstance<SelectedCustomerViewModel>();

            CombinedReports = new ObservableCollection<IReportSection>();
            SelectedReports = new ObservableCollection<IReportSection>();

            // The four section view models start empty; each is filled by SetReportList at the end
            // of its matching Setup method.
            MainReportsViewModel = new ReportSectionViewModel();
            SimulatorReportsViewModel = new ReportSectionViewModel();
            StandardGraphsViewModel = new ReportSectionViewModel();
            CalculationReportsViewModel = new ReportSectionViewModel();

            UnitsViewModel = ServiceLocator.Current.GetInstance<UnitsViewModel>();
            EditAuthorViewModel = ServiceLocator.Current.GetInstance<EditAuthorViewModel>();
        }

        #endregion Constructors

        #region Properties

        public SelectedCustomerViewModel SelectedCustomerViewModel { get; set; }

        public ReportSectionViewModel MainReportsViewModel { get; set; }

        public ReportSectionViewModel SimulatorReportsViewModel { get; set; }

        public ReportSectionViewModel CalculationReportsViewModel { get; set; }

        public ReportSectionViewModel StandardGraphsViewModel { get; set; }

        public UnitsViewModel UnitsViewModel { get; set; }

        public EditAuthorViewModel EditAuthorViewModel { get; set; }

        #endregion Properties

        #region Commands

        public RelayCommand LoadedCommand
        {
            get
            {
                // The command is built on first read and cached in _loadedCommand, so the view
                // always binds to the same instance.
                return _loadedCommand ?? (_loadedCommand = new RelayCommand(async () =>
                {
                    // With no project in the container there is nothing to report on, so no lists
                    // are built.
                    if (!Project.Any())
                    {
                        return;
                    }

                    // A project with an empty Id is used as it is in memory. Otherwise the stored
                    // copy replaces it in the container, paired with the container's first
                    // customer.
                    if (Project.First().Id != Guid.Empty)
                    {
                        var project = await _projectService.Get(Project.First().Id);
                        _projectContainer.Set(project, _projectContainer.Customer.First());
                    }

                    // Project reads the container afresh, so the name and report lists come from
                    // the project just set.
                    ProjectName = Project.First().Name;
                    await SetupReportLists();
                }));
            }
        }

        /// <summary>
        /// Expression-bodied, so each read of the property builds a new command.
        /// </summary>
        public RelayCommand<BaseMetroDialog> ShowDialogCommand => new RelayCommand<BaseMetroDialog>(async dialog =>
            await ShowDialogAsync(dialog));

        public RelayCommand ExportReportCommand => new RelayCommand(async () => await ExportReportAsync());

        /// <summary>
        /// Opens the project folder in the shell, creating it first so Process.Start is given a
        /// path that exists; nothing happens when no project is loaded.
        /// </summary>
        public RelayCommand NavigateToDirectoryCommand => new RelayCommand(() =>
        {
            if (!_projectContainer.Project.Any())
            {
                return;
            }

            if (!Directory.Exists(_projectContainer.ProjectPath))
            {
                Directory.CreateDirectory(_projectContainer.ProjectPath);
            }

            System.Diagnostics.Process.Start(_projectContainer.ProjectPath);
        });

        #endregion Commands

        #region Methods

        /// <summary>
        /// Exports the sections currently in CombinedReports as one document titled "Combined
        /// Report". The work runs on a thread-pool task. The finally block lowers IsProcessing even
        /// on failure, and with no catch any exception reaches the caller.
        /// </summary>
        private async Task ExportReportAsync()
        {
            IsProcessing = true;

            try
            {
                await Task.Run(async () =>
                {
                    // System comparisons are saved before the document is generated whenever a
                    // system or system simulator section is present, so the generator works from
                    // the saved comparisons.
                    if (CombinedReports.Any(x => x is SystemReportSection || x is SystemSimulatorReportSection))
                    {
                        await _systemComparisonService.SaveSystemComparisonsAsync(Project.First().Id);
                    }

                    await ServiceLocator.Current.GetInstance<IUserActivityService>().AddEventAsync(new
                        SaveCombinedReportActivity());
                    _reportGenerator.Create(Project.First(), CombinedReports, "Combined Report");
                });
            }
            finally
            {
                IsProcessing = false;
            }
        }

        /// <summary>
        /// Exports a single template. Its sections are built again through GetSectionsAsync rather
        /// than taken from _templateSections, so this works for disabled templates too. Known file
        /// and memory failures are turned into dialogs, and other exceptions propagate.
        /// </summary>
        public async Task ExportReportAsync(IReportTemplateViewModel template)
        {
            IsProcessing = true;

            try
            {
                await Task.Run(async () =>
                {
                    var sections = await GetSectionsAsync(template);

                    if (sections.Any(x => x is SystemReportSection || x is SystemSimulatorReportSection))
                    {
                        await _systemComparisonService.SaveSystemComparisonsAsync(Project.First().Id);
                    }

                    await ServiceLocator.Current.GetInstance<IUserActivityService>().AddEventAsync(new
                        SaveReportUserActivity(template.Name));
                    _reportGenerator.Create(Project.First(), sections, template.Name);
                });
            }
            catch (FileNotFoundException)
            {
                await ShowMissingFileDialog();
            }
            catch (IOException ex)
            {
                // The file-in-use case is recognised only by this exact message text. Other
                // IOExceptions whose message contains "Could not find file" get the missing-file
                // dialog, and anything else is rethrown.
                if (ex.Message == "The process cannot access the file because it is being used by another process.")
                {
                    var dialog = new FileInUseDialog {DataContext = this};
                    await ShowDialogAsync(dialog);
                }
                else if (ex.Message.Contains("Could not find file"))
                {
                    await ShowMissingFileDialog();
                }
                else
                {
                    // Capture(ex).Throw() rethrows the same exception with its original stack
                    // trace kept.
                    ExceptionDispatchInfo.Capture(ex).Throw();
                }
            }
            catch (OutOfMemoryException)
            {
                // Each error dialog gets this view model as its DataContext so its bindings
                // resolve against this class.
                var dialog = new OutOfMemoryDialog {DataContext = this};
                await ShowDialogAsync(dialog);
            }
            finally
            {
                IsProcessing = false;
            }
        }

        private async Task ShowMissingFileDialog()
        {
            var dialog = new MissingFileDialog {DataContext = this};
            await ShowDialogAsync(dialog);
        }

        #endregion Methods

        #region Data Access Properties

        /// <summary>
        /// Not cached: every read goes to the container, so the value reflects whatever project was
        /// last set there.
        /// </summary>
        public Option<Project> Project => _projectContainer.Project;

        public string ProjectName
        {
            get => _projectName;
            set => Set(ref _projectName, value);
        }

        public bool IsProcessing
        {
            get => _isProcessing;
            set => Set(ref _isProcessing, value);
        }

        public BaseMetroDialog ActiveDialog
        {
            get => _activeDialog;
            set => Set(ref _activeDialog, value);
        }

        public ObservableCollection<IReportSection> CombinedReports
        {
            get => _combinedReports;
            set => Set(ref _combinedReports, value);
        }

        public ObservableCollection<IReportSection> SelectedReports
        {
            get => _selectedReports;
            set => Set(ref _selectedReports, value);
        }

        #endregion Data Access Properties

        #region Dialog Properties and Methods

        /// <summary>
        /// If the coordinator already shows a dialog for this context, the new dialog is dropped,
        /// not queued. ActiveDialog is recorded before showing so CloseDialogAsync knows what to
        /// hide.
        /// </summary>
        public async Task ShowDialogAsync(BaseMetroDialog dialog)
        {
            var currentDialog = await _dialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(this);

            if (currentDialog != null)
            {
                return;
            }

            ActiveDialog = dialog;
            await _dialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }

        /// <summary>
        /// The command's parameter is ignored; it always closes ActiveDialog.
        /// </summary>
        public RelayCommand<BaseMetroDialog> CloseDialogCommand =>
            new RelayCommand<BaseMetroDialog>(async dialog => await CloseDialogAsync());

        /// <summary>
        /// Does nothing when no dialog is active. ActiveDialog is cleared only after the hide
        /// completes, so a second close while hiding targets the same dialog.
        /// </summary>
        public async Task CloseDialogAsync()
        {
            if (ActiveDialog == null)
            {
                return;
            }

            await _dialogCoordinator.HideMetroDialogAsync(this, ActiveDialog);
            ActiveDialog = null;
        }

        #endregion Dialog Properties and Methods

        #region Report Sections

        /// <summary>
        /// A disabled template adds nothing and gets no dictionary entry. For an enabled one, the
        /// indexer stores its sections (replacing any earlier list for the same instance) and
        /// appends them to CombinedReports. For example, a template yielding 3 sections adds 3
        /// items and maps to those 3. Calling it twice appends both batches, but only the second
        /// stays recorded.
        /// </summary>
        public async Task AddReportSectionsAsync(IReportTemplateViewModel templateVm)
        {
            if (!templateVm.IsEnabled)
            {
                return;
            }

            // The stored list is the same list whose items are appended, so RemoveReportSections
            // later matches these exact section objects.
            var sections = _templateSections[templateVm] = (await GetSectionsAsync(templateVm)).ToList();
            sections.ToList().ForEach(s =>
            {
                CombinedReports.Add(s);
            });
        }

        /// <summary>
        /// Chooses the factory method by ReportTypeId. Main and Graph use basic sections,
        /// Calculator uses the template's calculator, and every other type is treated as a
        /// simulator. The casts throw InvalidCastException if the view model is not the matching
        /// subtype. The factory is resolved from the locator on each call.
        /// </summary>
        public async Task<IEnumerable<IReportSection>> GetSectionsAsync(IReportTemplateViewModel templateVm)
        {
            IEnumerable<IReportSection> sectionList;

            if (templateVm.ReportTypeId == ReportTypes.Main || templateVm.ReportTypeId == ReportTypes.Graph)
            {
                sectionList = await ServiceLocator.Current.GetInstance<IReportSectionFactory>()
                    .InitializeBasicSectionsAsync(templateVm.Report);
            }
            else if (templateVm.ReportTypeId == ReportTypes.Calculator)
            {
                var calculatorViewModel = (CalculatorReportTemplateViewModel)templateVm;
                var calculator = calculatorViewModel.Calculator;
                // Calculator sections are built synchronously; the other two branches await the
                // factory.
                sectionList = ServiceLocator.Current.GetInstance<IReportSectionFactory>()
                    .InitializeCalculatorSections(templateVm.Report, calculator.GetCalculator());
            }
            else
            {
                var simulatorViewModel = (SimulatorReportTempalateViewModel)templateVm;
                sectionList = await ServiceLocator.Current.GetInstance<IReportSectionFactory>()
                    .InitializeSimulatorSectionsAsync(templateVm.Report, simulatorViewModel.Simulator);
            }

            return sectionList;
        }

        public void RemoveReportSections(IReportTemplateViewModel templateVm)
        {
            // Only the sections this template added are removed from both lists: the templates of
            // several calculators or simulators share one stored template Id.
            _templateSections.TryGetValue(templateVm, out var sections);
            // A template with no entry leaves sections null; the null-conditional then yields
            // null, which is not true, so nothing is removed. ToList takes a snapshot first so
            // Remove does not change the collection being enumerated.
            CombinedReports.Where(r => sections?.Contains(r) == true).ToList()
                .ForEach(r => { CombinedReports.Remove(r); });
            SelectedReports.Where(r => sections?.Contains(r) == true).ToList()
                .ForEach(r => { SelectedReports.Remove(r); });
        }

        /// <summary>
        /// Remove returns false when the section is not in SelectedReports, so the section is still
        /// appended. Nothing stops the same section being added to CombinedReports twice.
        /// </summary>
        public void AddSectionToCombinedReports(IReportSection section)
        {
            CombinedReports.Add(section);
            SelectedReports.Remove(section);
        }

        public void RemoveSectionFromCombinedReports(IEnumerable<IReportSection> sections)
        {
            // The snapshot keeps the loop valid even if the argument is a live view over
            // CombinedReports, which Remove would otherwise change mid-enumeration.
            sections.ToList().ForEach(s =>
            {
                SelectedReports.Add(s);
                CombinedReports.Remove(s);
            });
        }

        /// <summary>
        /// The call order fixes the order of sections in CombinedReports: main, simulator, standard
        /// graphs, then calculator. Nothing here clears the lists, so each run appends to what is
        /// already present.
        /// </summary>
        public async Task SetupReportLists()
        {
            var reportTemplates = (await _reportService.GetAllReportTemplates()).ToList();
            await SetupMainReports(reportTemplates);
            await SetupSimulatorReports(reportTemplates);
            await SetupAuditReports(reportTemplates);
            await SetupCalculatorReports(reportTemplates);
        }

        private async Task SetupMainReports(List<ReportTemplate> reportTemplates)
        {
            // An audit not valid for reporting disables every main template, and disabled
            // templates contribute no sections to CombinedReports.
            var auditIsValid = Project.First().AirAudit.IsAuditValidForReporting;
            var mainReportTemplates = new List<ReportTemplateViewModel>();

            foreach (var r in reportTemplates.Where(x => x.ReportTypeId == (int) ReportTypes.Main).ToList())
            {
                var templateVm = new ReportTemplateViewModel
                {
                    Report = r,
                    Name = r.Name,
                    ReportTypeId = ReportTypes.Main,
                    ToolTypeId = (ReportToolTypes) r.ToolTypesId,
                    IsEnabled = auditIsValid,
                    IsCombined = auditIsValid
                };

                mainReportTemplates.Add(templateVm);
                await AddReportSectionsAsync(templateVm);
            }

            MainReportsViewModel.SetReportList(mainReportTemplates);
        }

        private async Task SetupSimulatorReports(List<ReportTemplate> reportTemplates)
        {
            var simulatorTemplates = new List<IReportTemplateViewModel>();
            var simulators = new List<ISimulator>();

            // The simulator service is disposed once loading ends. Each stored simulator is
            // initialised one after another before any template is built.
            using (var simulatorService = ServiceLocator.Current.GetInstance<ISimulatorService>())
            {
                foreach (var simulator in await simulatorService.GetAsync(Project.First().Id))
                {
                    var simulatorModel = await _simulatorFactory.InitializeAsync(simulator);
                    simulators.Add(simulatorModel);
                }
            }

            foreach (var simulator in simulators)
            {
                // The runtime type picks the templates. SystemComparison gets every simulator
                // template with one of four names, so zero to four or more matches.
                // BasicComparison gets one, and any other simulator gets "Controls Comparison".
                // For example, one system comparison and one basic comparison give up to five
                // template view models.
                if (simulator is SystemComparison)
                {
                    var systemComparisonTemplates = reportTemplates.Where(x => x.ReportTypeId == (int) ReportTypes.Simulator &&
                                                                               (x.Name ==
                                                                                "Individual System Summary" ||
                                                                                x.Name ==
                                                                                "System Comparison Individual Compressor Details Report" ||
                                                                                x.Name == "System Range Report" ||
                                                                                x.Name ==
                                                                                "System Comparison One Page Report"));

                    foreach (var systemComparisonTemplate in systemComparisonTemplates)
                    {
                        // Every simulator gets new template instances, so two simulators sharing
                        // one stored template still get separate _templateSections keys.
                        var template = new SimulatorReportTempalateViewModel
                        {
                            Simulator = simulator,
                            Name = systemComparisonTemplate.Name,
                            ReportTypeId = ReportTypes.Simulator,
                            IsEnabled = true,
                            IsCombined = true,
                            Report = systemComparisonTemplate
                        };
                        simulatorTemplates.Add(template);

                        await AddReportSectionsAsync(template);
                    }
                }
                else if (simulator is BasicComparison)
                {
                    // First throws InvalidOperationException if no simulator template has this
                    // exact name.
                    var report = reportTemplates.First(x =>
                        x.ReportTypeId == (int) ReportTypes.Simulator && x.Name == "Basic (CAGI DATA) Comparison");

                    var template = new SimulatorReportTempalateViewModel
                    {
                        Simulator = simulator,
                        Name = report.Name,
                        ReportTypeId = ReportTypes.Simulator,
                        IsEnabled = true,
                        IsCombined = true,
                        Report = report
                    };

                    simulatorTemplates.Add(template);
                    await AddReportSectionsAsync(template);
                }
                else
                {
                    var report = reportTemplates.First(x =>
                        x.ReportTypeId == (int) ReportTypes.Simulator && x.Name == "Controls Comparison");

                    var template = new SimulatorReportTempalateViewModel()
                    {
                        Simulator = simulator,
                        Name = report.Name,
                        ReportTypeId = ReportTypes.Simulator,
                        IsEnabled = true,
                        IsCombined = true,
                        Report = report
                    };

                    simulatorTemplates.Add(template);
                    await AddReportSectionsAsync(template);
                }
            }

            SimulatorReportsViewModel.SetReportList(simulatorTemplates);
        }

        /// <summary>
        /// Builds the standard graph list from Graph-type templates, using the same audit validity
        /// gate as the main reports.
        /// </summary>
        private async Task SetupAuditReports(List<ReportTemplate> reportTemplates)
        {
            var auditIsValid = Project.First().AirAudit.IsAuditValidForReporting;
            var standardGraphTemplates = new List<ReportTemplateViewModel>();

            foreach (var r in reportTemplates.Where(x => x.ReportTypeId == (int) ReportTypes.Graph).ToList())
            {
                var templateVm = new ReportTemplateViewModel
                {
                    Report = r,
                    Name = r.Name,
                    ReportTypeId = ReportTypes.Graph,
                    ToolTypeId = (ReportToolTypes) r.ToolTypesId,
                    IsEnabled = auditIsValid,
                    IsCombined = auditIsValid
                };
                standardGraphTemplates.Add(templateVm);
                await AddReportSectionsAsync(templateVm);
            }

            StandardGraphsViewModel.SetReportList(standardGraphTemplates);
        }

        private async Task SetupCalculatorReports(List<ReportTemplate> reportTemplates)
        {
            var calculatorTemplates = new List<IReportTemplateViewModel>();
            // Only the first Calculator template is used. Each project calculator gets its own
            // view model named after the calculator, all sharing that stored template. Without
            // such a template the list is set empty.
            var calculatorTemplate = reportTemplates.FirstOrDefault(r => r.ReportTypeId == (int) ReportTypes.Calculator);
            if (calculatorTemplate != null)
            {
                var calculators = new List<ICalculator>();
                foreach (var calculatorModel in Project.First().Calculators)
                {
                    var calculator = await _calculatorFactory.InitializeAsync(calculatorModel);
                    calculators.Add(calculator);
                }

                foreach (var c in calculators)
                {
                    var template = new CalculatorReportTemplateViewModel
                    {
                        Report = calculatorTemplate,
                        Calculator = c,
                        Name = c.Name,
                        ReportTypeId = ReportTypes.Calculator,
                        ToolTypeId = (ReportToolTypes) calculatorTemplate.ToolTypesId,
                        IsEnabled = true,
                        IsCombined = true
                    };
                    calculatorTemplates.Add(template);
                    await AddReportSectionsAsync(template);
                }
            }

            CalculationReportsViewModel.SetReportList(calculatorTemplates);
        }

        #endregion Report Sections
    }
}
