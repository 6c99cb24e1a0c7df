/*
 * Edits a system comparison simulator. SetSimulator must run first: it stores the SystemComparison
 * model, reconciles its locked audit system with what the audit factory offers now, and builds one
 * SimulatorSystemViewModel per stored system in Index order. Each system view model added through
 * AddSystemAsync gets a colour and event handlers. Those handlers drive copying, removal, colour
 * swaps and the single base-system flag. UpdateSimulator writes the name, life cycle years and
 * systems back into the model. GetSimulator, report generation and logging all go through it, so
 * they see the current edits.
 */
using Autofac;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Controls.Utilities;
using Belranor.AirSuite.App.Reports.Dialogs;
using Belranor.AirSuite.App.Simulators.Dialogs;
using Belranor.AirSuite.App.Simulators.Interfaces;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.AuthModels.UserActivities;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Core.Simulators;
using Belranor.AirSuite.Core.Simulators.SystemComparisons;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Service.Models.Reports;
using Belranor.AirSuite.Service.Models.Simulators;
using Belranor.AirSuite.Service.Reporting;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Logging;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems;
using Belranor.AirSuite.Service.Users;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Systems
{
    public class SystemComparisonViewModel : ValidatedViewModel2, ISimulatorViewModel, IDataErrorInfo
    {
        /// <summary>
        /// The model being edited. It is null until SetSimulator assigns it, so GetSimulator and
        /// UpdateSimulator fail before that call.
        /// </summary>
        private SystemComparison _simulator;
        private readonly IColorProvider _colorProvider;
        private readonly IAuditSystemFactory _auditSystemFactory;
        private readonly ISimulatorSystemFactory _simulatorSystemFactory;
        private readonly ICoreSystemFactory _coreSystemFactory;
        private readonly IDialogCoordinator _dialogCoordinator;
        private readonly IReportGenerator _reportGenerator;
        private readonly ISystemComparisonService _systemComparisonService;
        private readonly IUserSettingsService _userSettingsService;
        private readonly IAuthenticationHelper _authHelper;
        private readonly ISystemsLogger _systemsLogger;
        /// <summary>
        /// Null until SetSimulator creates a fresh collection, so each load rebuilds the list
        /// instead of adding to an earlier one.
        /// </summary>
        private ObservableCollection<SimulatorSystemViewModel> _systems;
        private string _name;
        private SimulatorSystemViewModel _selectedSystem;
        private decimal _lifeCycleYears;
        private bool _isAnySystemOn;

        public SystemComparisonViewModel(IColorProvider colorProvider, IAuditSystemFactory auditSystemFactory,
            ISimulatorSystemFactory simulatorSystemFactory, ICoreSystemFactory coreSystemFactory, IDialogCoordinator dialogCoordinator, IReportGenerator reportGenerator, ISystemComparisonService systemComparisonService, IUserSettingsService userSettingsService, IAuthenticationHelper authHelper, ISystemsLogger systemsLogger)
        {
            _colorProvider = colorProvider;
            _auditSystemFactory = auditSystemFactory;
            _simulatorSystemFactory = simulatorSystemFactory;
            _coreSystemFactory = coreSystemFactory;
            _dialogCoordinator = dialogCoordinator;
            _reportGenerator = reportGenerator;
            _systemComparisonService = systemComparisonService;
            _userSettingsService = userSettingsService;
            _authHelper = authHelper;
            _systemsLogger = systemsLogger;
            // Holds the unset marker until SetSimulator copies the stored value in.
            LifeCycleYears = DefaultDecimal.UnsetValue;
        }
        
        public ObservableCollection<SimulatorSystemViewModel> Systems
        {
            get { return _systems; }
            set { Set(ref _systems, value); }
        }

        public string Name
        {
            get { return _name; }
            set { Set(ref _name, value); }
        }

        public Simulator GetSimulator()
        {
            // Pushes the view model state into the model first, so the returned Simulator includes
            // edits not yet written back.
            UpdateSimulator();
            
            return _simulator.GetSimulator();
        }

        public SimulatorSystemViewModel SelectedSystem
        {
            get { return _selectedSystem; }
            // HasSelectedSystem is derived from SelectedSystem, so its change is raised only when
            // Set reports that the value actually changed.
            set { if (Set(ref _selectedSystem, value)) RaisePropertyChanged(nameof(HasSelectedSystem)); }
        }

        public bool HasSelectedSystem => SelectedSystem != null;

        public decimal LifeCycleYears
        {
            get { return _lifeCycleYears; }
            set { Set(ref _lifeCycleYears, value); }
        }

        public bool IsAnySystemOn
        {
            get { return _isAnySystemOn; }
            set { Set(ref _isAnySystemOn, value); }
        }

        public async Task SetSimulator(ISimulator simulator)
        {
            Systems = new ObservableCollection<SimulatorSystemViewModel>();
            _simulator = (SystemComparison) simulator;

            Name = _simulator.Name;
            LifeCycleYears = _simulator.LifeCycleYears;

            // Case one: no locked audit system is stored, but the factory can supply one. Each
            // stored Index is raised by one, and the audit system's view model is added before the
            // stored-systems loop below, so it comes first in Systems. It is added only to the
            // view models and reaches the model later through UpdateSimulator.
            if (!_simulator.Systems.Any(x => x.IsLockedAuditSystem) && _auditSystemFactory.IsAuditSystemAvailable())
            {
                foreach (SimulatorSystem system in _simulator.Systems)
                {
                    system.Index++;
                }

                SimulatorSystem compressorSystem = _auditSystemFactory.GetAuditSystem();
                SimulatorSystemViewModel systemViewModel = ServiceLocator.Current.GetInstance<SimulatorSystemViewModel>();
                systemViewModel.SetSystem(compressorSystem);
                systemViewModel.IsOn = true;
                await AddSystemAsync(systemViewModel);
            }
            else if (_simulator.Systems.Any(x => x.IsLockedAuditSystem) && !_auditSystemFactory.IsAuditSystemAvailable())
            {
                SimulatorSystem systemToRemove = _simulator.Systems.First(x => x.IsLockedAuditSystem);
                _simulator.Systems.Remove(systemToRemove);
            }
            else if(_simulator.Systems.Any(x => x.IsLockedAuditSystem) && _auditSystemFactory.IsAuditSystemAvailable())
            {
                // Case three: both exist. The stored system takes the freshly generated site,
                // utility and compressors, but keeps its own identities, so the stored record is
                // refreshed rather than replaced.
                SimulatorSystem storedAuditSystem = _simulator.Systems.First(x => x.IsLockedAuditSystem);
                SimulatorSystem newAuditSystem = _auditSystemFactory.GetAuditSystem();

                // Creation dates are copied onto the new site and utility before they are
                // attached. Their Ids are then set to the stored system's Id.
                newAuditSystem.Site.DateCreated = storedAuditSystem.Site.DateCreated;
                newAuditSystem.Utility.DateCreated = storedAuditSystem.Utility.DateCreated;
                storedAuditSystem.Site = newAuditSystem.Site;
                storedAuditSystem.Site.Id = storedAuditSystem.Id;
                storedAuditSystem.Utility = newAuditSystem.Utility;
                storedAuditSystem.Utility.Id = storedAuditSystem.Id;

                // Old compressors are keyed by name. When two share a name, only the first is
                // kept, and later duplicates are ignored for matching.
                Dictionary<string, SystemCompressor> oldCompressors = new Dictionary<string, SystemCompressor>();
                foreach (SystemCompressor systemCompressor in storedAuditSystem.Compressors)
                {
                    if (!oldCompressors.ContainsKey(systemCompressor.Name))
                    {
                        oldCompressors.Add(systemCompressor.Name, systemCompressor);
                    }
                }

                // The old list is emptied and refilled with the new compressors. A compressor
                // whose name has no old match keeps whatever identity the factory gave it.
                storedAuditSystem.Compressors.Clear();

                foreach (SystemCompressor systemCompressor in newAuditSystem.Compressors)
                {
                    storedAuditSystem.Compressors.Add(systemCompressor);
                    if (oldCompressors.ContainsKey(systemCompressor.Name))
                    {
                        SystemCompressor oldCompressor = oldCompressors[systemCompressor.Name];
                        // A name match carries over the stored Ids, library link, creation dates
                        // and the four cost figures, so user-entered costs survive the refresh.
                        systemCompressor.Id = oldCompressor.Id;
                        systemCompressor.OriginalLibraryCompressorId = oldCompressor.OriginalLibraryCompressorId;
                        systemCompressor.DateCreated = oldCompressor.DateCreated;
                        systemCompressor.SimulatorSystemId = oldCompressor.SimulatorSystemId;
                        systemCompressor.CompressorSpecs.Id = oldCompressor.CompressorSpecs.Id;
                        systemCompressor.CompressorSpecs.DateCreated = oldCompressor.CompressorSpecs.DateCreated;
                        systemCompressor.EquipmentCost = oldCompressor.EquipmentCost;
                        systemCompressor.InstallationCost = oldCompressor.InstallationCost;
                        systemCompressor.AnnualMaintenanceCost = oldCompressor.AnnualMaintenanceCost;
                        systemCompressor.OtherAnnualCost = oldCompressor.OtherAnnualCost;

                        // A measurement keeps its old Id only when both the measurement and the
                        // simulator measurement match on Index and Name. If either is missing,
                        // both keep the factory's Ids.
                        foreach (CompressorMeasurement oldMeasurement in oldCompressor.Measurements)
                        {
                            CompressorMeasurement newMeasurement = systemCompressor.Measurements.FirstOrDefault(x =>
                                x.Index == oldMeasurement.Index && x.Name == oldMeasurement.Name);
                            SimulatorCompressorMeasurement newSimulatorMeasurement =
                                systemCompressor.SimulatorMeasurements.FirstOrDefault(x =>
                                    x.Index == oldMeasurement.Index && x.Name == oldMeasurement.Name);

                            if (newMeasurement != null && newSimulatorMeasurement != null)
                            {
                                newMeasurement.Id = oldMeasurement.Id;
                                newSimulatorMeasurement.Id = oldMeasurement.Id;
                            }
                        }
                    }
                }
            }

            // The sorted copy is built with ToList before the loop. Example: stored Indexes 2, 0,
            // 1 are added as 0, 1, 2.
            IEnumerable<SimulatorSystem> sortedSystems = _simulator.Systems.OrderBy(x => x.Index).ToList();
            foreach (SimulatorSystem system in sortedSystems)
            {
                SimulatorSystemViewModel systemVm = ServiceLocator.Current.GetInstance<SimulatorSystemViewModel>();
                // The view model is registered and initialised before SetSystem loads the stored
                // system into it. AddNewSystemAsync does these two steps in the opposite order.
                await AddSystemAsync(systemVm);
                
                systemVm.SetSystem(system);

            }

            // Keeps exactly one base system when any exist. If no loaded system is flagged, the
            // first in the list becomes the base.
            if (!Systems.Any(x => x.IsBaseSystem) && Systems.Any())
            {
                Systems.First().IsBaseSystem = true;
            }

            RaisePropertyChanged(nameof(Systems));
            SetIsAnySystemOn();
            // Selects the first system, or null when the comparison has none.
            SelectedSystem = Systems.FirstOrDefault();
        }

        /// <summary>
        /// A new command is created on every read, and the dialog parameter is ignored.
        /// </summary>
        public RelayCommand<BaseMetroDialog> AddSystemCommand => new RelayCommand<BaseMetroDialog>(async dialog => await AddNewSystemAsync());

        private async Task AddNewSystemAsync()
        {
            SimulatorSystemViewModel systemViewModel = ServiceLocator.Current.GetInstance<SimulatorSystemViewModel>();
            UserProfile profile = _authHelper.GetCachedUserProfile();
            // The default utility from the user's settings is used only when a cached profile
            // exists and its settings have one. Otherwise the utility starts empty.
            UserSettings settings = profile != null ? await _userSettingsService.GetUserSettingsByUserProfile(profile) : null;
            SystemUtility utility = settings?.DefaultUtility != null ? new SystemUtility(settings.DefaultUtility) : new SystemUtility();
            // The current count is passed to the factory, so with three systems it receives 3.
            // CopySystem is given the count the same way.
            SimulatorSystem system = await _coreSystemFactory.GetManualSystemAsync(Systems.Count);
            system.Utility = utility;
            systemViewModel.SetSystem(system);
            await AddSystemAsync(systemViewModel);
            // The new system becomes the base only when it is the sole system after being added.
            systemViewModel.IsBaseSystem = Systems.Count == 1;
            systemViewModel.IsOn = true;
            SelectedSystem = systemViewModel;
            RaisePropertyChanged(nameof(Systems));
        }

        /// <summary>
        /// Assigns a colour from the provider, which gets it back on removal, and subscribes the
        /// five handlers below. The system is initialised before it is added, so Systems never
        /// holds an uninitialised view model.
        /// </summary>
        private async Task AddSystemAsync(SimulatorSystemViewModel system)
        {
            system.Color = _colorProvider.GetColor();
            system.CopyClicked += SystemOnCopyClicked;
            system.RemoveClicked += SystemOnRemoveClicked;
            system.ColorSelectorClicked += SystemOnColorSelectorClicked;
            system.BaseSystemToggled += SystemOnBaseSystemToggled;
            system.SystemChanged += SystemOnSystemChanged;
            await system.InitializeAsync();
            Systems.Add(system);
        }

        private void SystemOnSystemChanged(object sender, SimulatorSystemViewModel simulatorSystemViewModel)
        {
            // Any change in a system can flip its on state, so IsAnySystemOn is recomputed.
            // Systems is then raised so its validation runs again.
            SetIsAnySystemOn();
            RaisePropertyChanged(nameof(Systems));
        }

        private void SetIsAnySystemOn()
        {
            // Feeds ValidateSystems: with every system off, the Systems column is invalid.
            IsAnySystemOn = Systems.Any(x => x.IsOn);
        }

        private void SystemOnBaseSystemToggled(object sender, SimulatorSystemViewModel toggledSystem)
        {
            // Keeps at most one base system by clearing the flag on every other system. The
            // toggled system's own flag is left as it is.
            Systems.Where(x => x != toggledSystem && x.IsBaseSystem).ToList().ForEach(x => x.IsBaseSystem = false);
        }

        private async void SystemOnCopyClicked(object sender, SimulatorSystemViewModel system)
        {
            // The copy gets a unique name, and the current count is passed to CopySystem. The
            // copy's view model is built with new and then goes through the same AddSystemAsync
            // registration.
            SimulatorSystem systemToCopy = system.GetSystem();
            string copiedName = GetUniqueName(systemToCopy.Name);
            SimulatorSystem copiedSystem = _simulatorSystemFactory.CopySystem(systemToCopy, copiedName, Systems.Count);
            SimulatorSystemViewModel copiedSystemViewModel = new SimulatorSystemViewModel();
            copiedSystemViewModel.SetSystem(copiedSystem);
            await AddSystemAsync(copiedSystemViewModel);
            SelectedSystem = copiedSystemViewModel;
            RaisePropertyChanged(nameof(Systems));
        }

        /// <summary>
        /// Example for "Main": "Main Copy" is tried first. If a system already shows that name,
        /// "Main Copy2" is tried, then "Main Copy3", and so on. Names are compared against each
        /// system's summary name.
        /// </summary>
        private string GetUniqueName(string name)
        {
            int count = 1;
            string copiedName = name + " Copy";

            while (Systems.Any(x => x.SystemSummaryViewModel.SystemName == copiedName))
            {
                count++;
                copiedName = $"{name} Copy{count}";
            }

            return copiedName;
        }

        private void SystemOnRemoveClicked(object sender, SimulatorSystemViewModel system)
        {
            // Returns the colour to the provider so later systems can reuse it.
            _colorProvider.ReturnColor(system.Color);

            // Closes the gap in Index. Removing Index 1 from 0, 1, 2, 3 turns 2 and 3 into 1 and
            // 2.
            foreach (SimulatorSystemViewModel remainingSystem in Systems.Where(x => x.Index > system.Index))
            {
                remainingSystem.Index--;
            }

            Systems.Remove(system);

            // If the removed system was the base and others remain, the first remaining system
            // takes over as base.
            if (system.IsBaseSystem && Systems.Any())
            {
                Systems.First().IsBaseSystem = true;
            }

            RaisePropertyChanged(nameof(Systems));
        }

        /// <summary>
        /// Opens the line dialog on the system's colour; a system that already has the chosen colour
        /// takes this one's, so no two systems share a colour.
        /// </summary>
        private async void SystemOnColorSelectorClicked(object sender, SimulatorSystemViewModel system)
        {
            var chartLineViewModel = new ChartLineViewModel();
            // The dialog opens on the system's current colour with a fixed line width of 5.
            chartLineViewModel.SetCurrentLine(new SimulatorChartLine { Color = system.Color, LineWidth = 5 });
            // Cancelling only closes the dialog and leaves every colour unchanged.
            chartLineViewModel.ColorChangeCancelled += async (o, e) => await CloseDialogAsync();
            chartLineViewModel.ColorChangeSaved += async (o, line) =>
            {
                var other = Systems.FirstOrDefault(x => x != system && x.Color == line.Color);
                if (other != null) other.Color = system.Color;
                system.Color = line.Color;
                await CloseDialogAsync();
            };

            await ShowDialogAsync(new SelectLineConfigDialog { DataContext = chartLineViewModel });
        }

        /// <summary>
        /// Supplies per-property errors for IDataErrorInfo. The predicates passed to
        /// ValidateProperty return true when the value fails, and any other column has no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case nameof(LifeCycleYears):
                        return ValidateProperty(nameof(LifeCycleYears), ValidateLifeCycleYears,
                            "Life cycle years must be at least 1.");

                    case nameof(Systems):
                        return ValidateProperty(nameof(Systems), ValidateSystems,
                            "At least 1 system must be on, and all systems must be valid.");

                    default:
                        return string.Empty;
                }
            }
        }

        private bool ValidateLifeCycleYears()
        {
            // True means invalid: 0.5 fails, while 1 and 20 pass.
            return LifeCycleYears < 1;
        }

        private bool ValidateSystems()
        {
            // Invalid when no system is on. When at least one is on, it is invalid if any system,
            // on or off, reports IsValid false.
            return IsAnySystemOn ? !Systems.All(x => x.IsValid) : true;
        }

        /// <summary>
        /// Always empty, since errors are reported only per property through the indexer.
        /// </summary>
        public string Error => string.Empty;

        public void UpdateSimulator()
        {
            // The model's system list is replaced with a new list taken from each view model in
            // the order of Systems. An audit system added in SetSimulator first enters the model
            // here.
            _simulator.Name = Name;
            _simulator.LifeCycleYears = LifeCycleYears;
            _simulator.Systems = Systems.Select(x => x.GetSystem()).ToList();
        }

        public async Task GenerateReportAsync(Project project)
        {
            try
            {
                // The comparison is saved under the project before the report is built, so the
                // report reflects the stored data.
                SimulatorSystemComparison systemComparison = GetSimulator().SystemComparison;
                await _systemComparisonService.SaveSystemComparisonsAsync(systemComparison, project.Id);

                ReportTemplate reportTemplate = new ReportTemplate { Id = 25 };
                SystemSimulatorReportSection section = new SystemSimulatorReportSection(reportTemplate, _simulator, 25);
                List<IReportSection> sections = new List<IReportSection>
                {
                    section
                };

                // A user activity is recorded against the simulator's Id before the report file is
                // created.
                await ServiceLocator.Current.GetInstance<IUserActivityService>().AddEventAsync(new SaveSystemComparisonReportUserActivity(), _simulator.Id);
                _reportGenerator.Create(project, sections, "System Comparison One Page Report");
            }
            catch (IOException ex)
            {
                // Only an IOException with exactly this message shows the file-in-use dialog and
                // returns. Any other IOException is rethrown with its original stack.
                if (ex.Message == "The process cannot access the file because it is being used by another process.")
                {
                    FileInUseDialog dialog = new FileInUseDialog { DataContext = this };
                    await ShowDialogAsync(dialog);
                    return;
                }

                throw;
            }
        }

        /// <summary>
        /// Also a new command on every read, closing whichever dialog is open through
        /// CloseDialogAsync.
        /// </summary>
        public RelayCommand<BaseMetroDialog> CloseDialogCommand => new RelayCommand<BaseMetroDialog>(async dialog => await CloseDialogAsync());

        public async Task GenerateLoggingOutputAsync(Project project)
        {
            // Saves the comparison in the same way as GenerateReportAsync before logging it for
            // the project.
            SimulatorSystemComparison systemComparison = GetSimulator().SystemComparison;
            await _systemComparisonService.SaveSystemComparisonsAsync(systemComparison, project.Id);
            await _systemsLogger.LogSystemComparisonAsync(project);
        }
    }
}
