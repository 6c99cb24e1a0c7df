/*
 * Edits a basic comparison simulator: a few system settings, optional annual cost inputs, and a
 * list of compressor view models. SetSimulator copies a BasicComparison model into the properties
 * and builds one view model per stored compressor. LoadAsync fetches the manufacturer, type and
 * control lists and pushes them into every compressor view model, so SetSimulator and LoadAsync
 * may run in either order. Compressors are added blank or from the library through dialogs;
 * Save/Cancel and selection handlers are attached while a dialog is open and detached when it
 * closes. UpdateSimulator or GetSimulator writes everything back to the model before saving or
 * reporting.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.Controls.Utilities;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.App.Reports.Dialogs;
using Belranor.AirSuite.App.Simulators.Dialogs;
using Belranor.AirSuite.App.Simulators.Interfaces;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.AuthModels.UserActivities;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Service.Models.Reports;
using Belranor.AirSuite.Service.Models.Simulators;
using Belranor.AirSuite.Service.Reporting;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Simulators;
using Belranor.AirSuite.Service.Users;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.Simulators.Controls.Types
{
    using EventArgs = System.EventArgs;
    public class BasicComparisonViewModel : ValidatedViewModel2, ISimulatorViewModel
    {
        #region Private Properties

        private readonly IDialogCoordinator _dialogCoordinator;
        private readonly ICompressorService _compressorService;
        private readonly IReportGenerator _reportGenerator;
        private readonly IManufacturerService _manfService;
        private readonly IBasicComparisonOutputFactory _basicComparisonOutputFactory;
        /// <summary>
        /// The model being edited. It stays null until SetSimulator runs; UpdateSimulator does
        /// nothing while it is null.
        /// </summary>
        private BasicComparison _simulator;

        /// <summary>
        /// These lookup lists start as empty lists, so compressor view models created before
        /// LoadAsync get empty lists instead of null.
        /// </summary>
        private IEnumerable<CompressorType> _compressorTypeList;
        private IEnumerable<CompressorControlType> _controlTypeList;
        private IEnumerable<Manufacturer> _manufacturerList;

        /// <summary>
        /// One dialog instance is reused for every compressor; EditCompressor swaps its DataContext
        /// each time.
        /// </summary>
        private readonly EditSimulatorCompressorDialog _editCompressorDialog;

        private SimulatorCagiCompressorViewModel _currentCompressorViewModel;
        private ObservableCollection<SimulatorCagiCompressorViewModel> _cagiComparisons;
        private ObservableCollection<string> _compressorTypes;
        private string _name;
        private decimal _systemVolume;
        private decimal _loadPressure;
        private decimal _unloadPressure;
        private decimal _averageFlow;
        private bool _includeAnnualCost;
        private decimal _powerCost;
        private decimal _annualOperatingHours;
        private bool _hasSelectedCompressors;
        private SimulatorCagiCompressor _currentCompressor;

        #endregion Private Properties

        public BasicComparisonViewModel(
            ICompressorService compressorService,
            IDialogCoordinator dialogCoordinator,
            IReportGenerator reportGenerator,
            IBasicComparisonOutputFactory basicComparisonOutputFactory,
            IManufacturerService manfService)
        {
            _dialogCoordinator = dialogCoordinator;
            _compressorService = compressorService;
            _manfService = manfService;
            _reportGenerator = reportGenerator;
            _basicComparisonOutputFactory = basicComparisonOutputFactory;

            var comp = ServiceLocator.Current.GetInstance<SimulatorCagiCompressorViewModel>();
            // Its SelectionCancelled and CompressorSelected events are subscribed only while the
            // select dialog is open.
            SelectCompressorViewModel = ServiceLocator.Current.GetInstance<SelectCompressorViewModel>();

            ChartLineViewModel = new ChartLineViewModel();
            CagiComparisons = new ObservableCollection<SimulatorCagiCompressorViewModel>();

            _manufacturerList = new List<Manufacturer>();
            _compressorTypeList = new List<CompressorType>();
            _controlTypeList = new List<CompressorControlType>();

            _editCompressorDialog = new EditSimulatorCompressorDialog();
        }

        public RelayCommand<SimulatorCagiCompressorViewModel> RemoveCompressorCommand
        {
            get
            {
                // Each read of the property builds a new command. The command removes whichever
                // compressor view model the view passes as its parameter.
                return new RelayCommand<SimulatorCagiCompressorViewModel>(async (compressor) =>
                {
                    RemoveCompressor(compressor);
                });
            }
        }

        public RelayCommand AddSimulatorCompressorCommand
        {
            get
            {
                // The new compressor has IsEmpty set to true. If the edit dialog is cancelled,
                // CompressorOnCancelClicked deletes it, so an unsaved blank entry does not stay in
                // the list.
                return new RelayCommand(async () =>
                {
                    var comp = AddSimulatedCompressor();
                    EditCompressor(comp);
                });
            }
        }

        public RelayCommand EditCompressorCommand
        {
            get
            {
                return new RelayCommand(() => { EditCompressor(CurrentCompressorViewModel); });
            }
        }

        /// <summary>
        /// SetCompressor runs before the dialog opens so the Save and Cancel handlers are already
        /// attached; those handlers close the dialog.
        /// </summary>
        private async void EditCompressor(SimulatorCagiCompressorViewModel compressor)
        {
            SetCompressor(compressor);

            _editCompressorDialog.DataContext = compressor;
            await ShowDialogAsync(_editCompressorDialog);
        }

        public RelayCommand SelectLibraryCompressorCommand
        {
            get
            {
                return new RelayCommand(async () =>
                {
                    // Both handlers detach both events when they run, so each subscription lasts
                    // for one dialog session and handles one outcome.
                    SelectCompressorViewModel.SelectionCancelled += SelectCompressorViewModelOnSelectionCancelled;
                    SelectCompressorViewModel.CompressorSelected += SelectCompressorViewModelOnCompressorSelected;
                    var dialog = new SelectCompressorDialog { DataContext = SelectCompressorViewModel };
                    await ShowDialogAsync(dialog);
                });
            }
        }

        public RelayCommand<BaseMetroDialog> CloseDialogCommand
        {
            get
            {
                // The dialog parameter is not used; CloseDialogAsync closes whatever dialog is
                // open.
                return new RelayCommand<BaseMetroDialog>(async (dialog) =>
                {
                    await CloseDialogAsync();
                });
            }
        }

        public ChartLineViewModel ChartLineViewModel { get; set; }
        public SelectCompressorViewModel SelectCompressorViewModel { get; set; }

        public SimulatorCagiCompressorViewModel CurrentCompressorViewModel
        {
            get { return _currentCompressorViewModel; }
            set
            {
                // Set returns true only when the value actually changes, so selecting the same
                // compressor again does not repeat SetCompressor. A null value clears
                // HasSelectedCompressor.
                if (Set(ref _currentCompressorViewModel, value))
                {
                    SetCompressor(_currentCompressorViewModel);
                }
            }
        }

        public ObservableCollection<SimulatorCagiCompressorViewModel> CagiComparisons
        {
            get { return _cagiComparisons; }
            set { Set(ref _cagiComparisons, value); }
        }

        public ObservableCollection<string> CompressorTypes
        {
            get { return _compressorTypes; }
            set { Set(ref _compressorTypes, value); }
        }

        public string Name
        {
            get { return _name; }
            set { Set(ref _name, value); }
        }

        public decimal SystemVolume
        {
            get { return _systemVolume; }
            set { Set(ref _systemVolume, value); }
        }

        public decimal LoadPressure
        {
            get { return _loadPressure; }
            set { Set(ref _loadPressure, value); }
        }

        public decimal UnloadPressure
        {
            get { return _unloadPressure; }
            set { Set(ref _unloadPressure, value); }
        }

        public decimal AverageFlow
        {
            get { return _averageFlow; }
            set { Set(ref _averageFlow, value); }
        }

        public bool IncludeAnnualCost
        {
            get { return _includeAnnualCost; }
            set
            {
                // The three dependent properties are validated only when IncludeAnnualCost is
                // true, so their notifications are raised to make bindings re-run validation. They
                // are raised even when Set reports no change.
                Set(ref _includeAnnualCost, value);
                RaisePropertyChanged("PowerCost");
                RaisePropertyChanged("AnnualOperatingHours");
                RaisePropertyChanged("AverageFlow");
            }
        }

        public decimal PowerCost
        {
            get { return _powerCost; }
            set { Set(ref _powerCost, value); }
        }

        public decimal AnnualOperatingHours
        {
            get { return _annualOperatingHours; }
            set { Set(ref _annualOperatingHours, value); }
        }

        public bool HasSelectedCompressor
        {
            get { return _hasSelectedCompressors; }
            set { Set(ref _hasSelectedCompressors, value); }
        }

        public string CurrentColor { get; set; }

        public SimulatorCagiCompressor CurrentCompressor
        {
            get { return _currentCompressor; }
            set { Set(ref _currentCompressor, value); }
        }

        /// <summary>
        /// Always empty; error messages come per property from the indexer below.
        /// </summary>
        public string Error
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns the error message for the named property, or an empty string for names not
        /// listed. Each Validate method returns true when the value is invalid. For example,
        /// LoadPressure 30 makes ValidateLoadPressure return true, so the pressure range message is
        /// returned.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;
                switch (columnName)
                {
                    case "Name":
                        result = ValidateProperty("Name", ValidateName, "A simulator name is required.");
                        break;
                    case "SystemVolume":
                        result = ValidateProperty("SystemVolume", ValidateSystemVolume, "System volume must be greater than 0 (gallons).");
                        break;
                    case "LoadPressure":
                        result = ValidateProperty("LoadPressure", ValidateLoadPressure, "Load pressure must be between 40 and 500 (psig)");
                        break;
                    case "UnloadPressure":
                        result = ValidateProperty("UnloadPressure", ValidateUnloadPressure, "Unload Pressure must be greater than Load Pressure.");
                        break;
                    case "AverageFlow":
                        result = ValidateProperty("AverageFlow", ValidateAverageFlow, "Average Flow must be greater than 0 if an Annual Cost Estimate is included.");
                        break;
                    case "PowerCost":
                        result = ValidateProperty("PowerCost", ValidatePowerCost, "Power Cost must be greater than 0 if an Annual Cost Estimate is included.");
                        break;
                    case "AnnualOperatingHours":
                        result = ValidateProperty("AnnualOperatingHours", ValidateAnnualOperatingHours, "Operating hours must be between 1 and 8760 if an Annual Cost Estimate is included.");
                        break;
                    case "CagiComparisons":
                        result = ValidateProperty("CagiComparisons", ValidateCagiComparisons, "At least one compressor is required.");
                        break;
                }
                return result;
            }
        }

        private bool ValidateName()
        {
            return string.IsNullOrWhiteSpace(Name);
        }

        private bool ValidateSystemVolume()
        {
            return SystemVolume <= 0;
        }

        /// <summary>
        /// Valid values are 40 to 500 inclusive; 40 and 500 both pass.
        /// </summary>
        private bool ValidateLoadPressure()
        {
            return LoadPressure < 40 || LoadPressure > 500;
        }

        /// <summary>
        /// Unload must be strictly above load. Load 100 with unload 100 is invalid; load 100 with
        /// unload 110 passes.
        /// </summary>
        private bool ValidateUnloadPressure()
        {
            return UnloadPressure <= LoadPressure;
        }

        /// <summary>
        /// These three checks apply only when IncludeAnnualCost is true; otherwise any value
        /// passes.
        /// </summary>
        private bool ValidateAverageFlow()
        {
            return IncludeAnnualCost && AverageFlow <= 0;
        }

        private bool ValidatePowerCost()
        {
            return IncludeAnnualCost && PowerCost <= 0;
        }

        private bool ValidateAnnualOperatingHours()
        {
            // Any value above 0 up to 8760 inclusive passes. Because the value is a decimal, 0.5
            // also passes.
            return IncludeAnnualCost && (AnnualOperatingHours <= 0 || AnnualOperatingHours > 8760);
        }

        private bool ValidateCagiComparisons()
        {
            // Invalid when the list is empty.
            return !CagiComparisons.Any();
        }

        public async Task LoadAsync()
        {
            // The types are fetched once. The full list supplies the sorted names, and a filtered
            // list without centrifugal types is used for the per-compressor choices.
            var types = (await _compressorService.GetCompressorTypesWithDryers()).ToList();
            CompressorTypes = new ObservableCollection<string>(types.Select(t => t.Name).OrderBy(n => n));

            await SelectCompressorViewModel.LoadAsync();

            _manufacturerList = await _manfService.GetAll();
            // This is a deferred query over the materialized list, so it is enumerated again each
            // time it is read but does not call the service again.
            _compressorTypeList = types.Where(x => !x.IsCentrifugal);
            _controlTypeList = await _compressorService.GetControlTypesWithDryers();

            // The lists are refreshed for compressors that SetSimulator created before this method
            // ran, when they may have received only the empty starting lists.
            CagiComparisons.ToList().ForEach(c =>
            {
                c.PopulateInitialLists(_manufacturerList, _compressorTypeList, _controlTypeList);
            });

            if (CagiComparisons.Any())
            {
                // Assigning the first compressor through the setter runs SetCompressor, which
                // attaches its Save and Cancel handlers.
                CurrentCompressorViewModel = CagiComparisons.First();
                CurrentCompressorViewModel.PopulateInitialLists(_manufacturerList, _compressorTypeList, _controlTypeList);
            }
        }

        /// <summary>
        /// Selecting the compressor goes through the setter, which may attach handlers. IsEmpty is
        /// cleared so a later Cancel will not delete it. The handlers are detached after the dialog
        /// closes.
        /// </summary>
        private async Task SaveCompressor(SimulatorCagiCompressorViewModel compressor)
        {
            CurrentCompressorViewModel = compressor;
            compressor.IsEmpty = false;
            await CloseDialogAsync();

            compressor.SaveCompressorClicked -= CompressorOnSaveCompressorClicked;
            compressor.CancelClicked -= CompressorOnCancelClicked;
        }

        /// <summary>
        /// Only a compressor that was never saved (IsEmpty) is removed. Cancelling an edit of an
        /// existing compressor leaves it in the list.
        /// </summary>
        private async void CompressorOnCancelClicked(object sender, SimulatorCagiCompressorViewModel compressor)
        {
            if (compressor.IsEmpty)
            {
                RemoveCompressor(compressor);
            }

            compressor.SaveCompressorClicked -= CompressorOnSaveCompressorClicked;
            compressor.CancelClicked -= CompressorOnCancelClicked;
            await CloseDialogAsync();
        }

        //----- PUBLIC FUNCTIONS -----//
        public void SetCurrentLine(SimulatorChartLine line)
        {
            ChartLineViewModel.SetCurrentLine(line);
        }

        public void SetSimulator(ISimulator simulator)
        {
            var compressorList = new List<SimulatorCagiCompressorViewModel>();
            // The cast throws InvalidCastException if the simulator is not a BasicComparison.
            _simulator = (BasicComparison)simulator;

            Name = _simulator.Name;
            SystemVolume = _simulator.SystemVolume;
            LoadPressure = _simulator.LoadPressure;
            AnnualOperatingHours = _simulator.AnnualOperatingHours;
            UnloadPressure = _simulator.UnloadPressure;
            AverageFlow = _simulator.AverageFlow;
            PowerCost = _simulator.PowerCost;
            // IncludeAnnualCost is set last, so its extra change notifications fire after the
            // dependent values are already loaded.
            IncludeAnnualCost = _simulator.IncludeAnnualCost;

            // View models are built in CompressorIndex order, so the list shows compressors in
            // their saved order.
            _simulator.Compressors.OrderBy(x => x.CompressorIndex).ToList().ForEach(c =>
            {
                var cvm = ServiceLocator.Current.GetInstance<SimulatorCagiCompressorViewModel>();
                cvm.SimulatorCompressor = c;
                cvm.Type = c.Type;

                // After the constructor these lists are non-null. Before LoadAsync they are empty
                // and are filled in later by LoadAsync.
                if (_manufacturerList != null && _compressorTypeList != null && _controlTypeList != null)
                {
                    cvm.PopulateInitialLists(_manufacturerList, _compressorTypeList, _controlTypeList);
                }

                cvm.IsEmpty = false;
                compressorList.Add(cvm);
                cvm.SetCompressor(c);
            });
            // The collection is replaced rather than cleared. CurrentCompressorViewModel is not
            // reset here.
            CagiComparisons = new ObservableCollection<SimulatorCagiCompressorViewModel>(compressorList);
        }

        public void UpdateSimulator()
        {
            if (_simulator == null)
            {
                return;
            }

            // Name must be non-null here, or Trim throws.
            _simulator.Name = Name.Trim();
            _simulator.SystemVolume = SystemVolume;
            _simulator.LoadPressure = LoadPressure;
            _simulator.AnnualOperatingHours = AnnualOperatingHours;
            _simulator.UnloadPressure = UnloadPressure;
            _simulator.AverageFlow = AverageFlow;
            _simulator.PowerCost = PowerCost;
            _simulator.IncludeAnnualCost = IncludeAnnualCost;

            CagiComparisons.ToList().ForEach(c =>
            {
                var currentCompressor = c.GetSimulatorCompressor();
                // Contains uses the compressor type's equality. A match has its values copied onto
                // the stored instance with SetValues; otherwise the compressor is added.
                if (!_simulator.Compressors.Contains(currentCompressor))
                {
                    _simulator.Compressors.Add(currentCompressor);
                }
                else
                {
                    _simulator.Compressors.First(x => x == currentCompressor).SetValues(currentCompressor);
                }
            });

            // Model compressors whose Id matches no view model's CompressorId were removed in the
            // view. ToList materializes them first so the collection is not changed while it is
            // being enumerated.
            _simulator.Compressors
                .Where(c => CagiComparisons.All(x => x.CompressorId != c.Id))
                .ToList()
                .ForEach(item => _simulator.Compressors.Remove(item));

            // Indexes are renumbered in collection order, and each compressor gets the chart color
            // at its index. With 8 colors and 10 compressors, indexes 8 and 9 both get the last
            // color.
            var index = 0;
            foreach (var comp in _simulator.Compressors)
            {
                comp.CompressorIndex = index;
                comp.Color = index < ChartLineViewModel.Colors.Count ? ChartLineViewModel.Colors[index] : ChartLineViewModel.Colors.Last();
                index++;
            }
        }

        public void AddLibraryCompressor(Compressor existingCompressor)
        {
            // Two separate copies of the library compressor are made. This one carries the new
            // color and IsOn and is passed to SetCompressor; the other becomes
            // SimulatorCompressor. GetNewColor runs before the add, so it sees only the
            // compressors already listed.
            var comp = new SimulatorCagiCompressor(existingCompressor)
            {
                Color = GetNewColor(),
                IsOn = true //make sure the new compressor is on by default
            };

            var cvm = ServiceLocator.Current.GetInstance<SimulatorCagiCompressorViewModel>();
            cvm.SimulatorCompressor = new SimulatorCagiCompressor(existingCompressor);
            cvm.IsEmpty = false;
            cvm.Type = existingCompressor.Type;
            cvm.PopulateInitialLists(_manufacturerList, _compressorTypeList, _controlTypeList);
            cvm.SetCompressor(comp);

            // When the library compressor has a CAGI curve, its measurements are wrapped from each
            // item's Copy() and curve data is turned on for both the model and the view model.
            if (comp.HasCagiCurve)
            {
                cvm.MeasurementViewModel.Measurements = new ObservableCollection<CompressorMeasurementItemViewModel>(
                    existingCompressor.Measurements.Select(x => new CompressorMeasurementItemViewModel(x.Copy())));

                comp.UseCagiCurve = true;
                cvm.UseCurveData = true;
            }

            // IsEmpty was set to false above, so cancelling a later edit will not remove a library
            // compressor.
            CagiComparisons.Add(cvm);
            RaisePropertyChanged("CagiComparisons");
        }

        /// <summary>
        /// Handlers are removed before they are added, and removing a handler that is not attached
        /// does nothing. Repeated calls therefore leave exactly one subscription per handler. A
        /// null compressor only clears HasSelectedCompressor.
        /// </summary>
        public void SetCompressor(SimulatorCagiCompressorViewModel compressor)
        {
            HasSelectedCompressor = compressor != null;
            if (!HasSelectedCompressor)
            {
                return;
            }

            compressor.SaveCompressorClicked -= CompressorOnSaveCompressorClicked;
            compressor.CancelClicked -= CompressorOnCancelClicked;
            compressor.SaveCompressorClicked += CompressorOnSaveCompressorClicked;
            compressor.CancelClicked += CompressorOnCancelClicked;
        }

        private async void CompressorOnSaveCompressorClicked(object sender, SimulatorCagiCompressorViewModel simulatorCagiCompressorViewModel)
        {
            await SaveCompressor(simulatorCagiCompressorViewModel);
        }

        /// <summary>
        /// Builds a blank compressor marked IsEmpty with the next free color and IsOn set.
        /// EditCompressor relies on IsEmpty so that Cancel deletes this placeholder.
        /// </summary>
        public SimulatorCagiCompressorViewModel AddSimulatedCompressor()
        {
            var comp = new SimulatorCagiCompressor
            {
                Color = GetNewColor(),
                IsOn = true //make sure the new compressor is on by default
            };

            var cvm = ServiceLocator.Current.GetInstance<SimulatorCagiCompressorViewModel>();
            cvm.SimulatorCompressor = new SimulatorCagiCompressor();
            cvm.IsEmpty = true;
            cvm.PopulateInitialLists(_manufacturerList, _compressorTypeList, _controlTypeList);
            cvm.SetCompressor(comp);

            CagiComparisons.Add(cvm);
            RaisePropertyChanged("CagiComparisons");

            return cvm;
        }

        public void RemoveCompressor(SimulatorCagiCompressorViewModel existingCompressor)
        {
            // The selection flag is cleared when the current compressor or the only remaining one
            // is removed. CurrentCompressorViewModel itself still refers to the removed item.
            if (CurrentCompressorViewModel == existingCompressor || CagiComparisons.Count == 1)
            {
                HasSelectedCompressor = false;
            }

            CagiComparisons.Remove(existingCompressor);
            RaisePropertyChanged("CagiComparisons");
        }

        /// <summary>
        /// While there are fewer compressors than accepted colors, returns the first palette color
        /// no compressor uses, falling back to the palette entry at the current count. With palette
        /// A,B,C,D and existing colors A and C, B is returned. Once the count reaches the palette
        /// size, the last color is returned.
        /// </summary>
        private string GetNewColor()
        {
            if (CagiComparisons.Count < ReportingConstants.AcceptedColors.Count)
            {
                var existingColors = CagiComparisons.Select(c => c.Color);
                if (existingColors.Any())
                {
                    var newColor = ReportingConstants.AcceptedColors.FirstOrDefault(c => !existingColors.Contains(c));
                    if (!string.IsNullOrWhiteSpace(newColor))
                    {
                        return newColor;
                    }
                }
                return ReportingConstants.AcceptedColors[CagiComparisons.Count];
            }

            return ReportingConstants.AcceptedColors.Last();
        }

        /// <summary>
        /// CurrentColor must already hold the current compressor's previous color, and
        /// CurrentCompressorViewModel must not be null. If that compressor is itself the match, it
        /// first gets the previous color and is then set to the new one.
        /// </summary>
        public void ColorChanged(IReportChartLine lineSettings)
        {
            var prevColor = CurrentColor;
            var newColor = lineSettings.Color;

            //if there is another compressor with this color, swap it out
            var compressor = CagiComparisons.FirstOrDefault(c => c.Color.Equals(newColor));
            if (compressor != null)
            {
                compressor.Color = prevColor;
            }
            CurrentCompressorViewModel.Color = newColor;
        }

        public async Task GenerateReport(Project project)
        {
            // BuildOutput runs outside the try, so any exception it throws reaches the caller
            // unchanged.
            await _basicComparisonOutputFactory.BuildOutput(_simulator);
            try
            {
                var template = new ReportTemplate { Id = 10 };
                var sections = new List<IReportSection>
                {
                    new SimulatorReportSection(template, _simulator, 6)
                };

                // The activity is logged before Create, so it is recorded even if creating the
                // report fails.
                await ServiceLocator.Current.GetInstance<IUserActivityService>().AddEventAsync(
                    new SaveBasicComparisonReportUserActivity(), _simulator.Id);
                _reportGenerator.Create(project, sections, "Basic Comparison Report");
            }
            catch (IOException e)
            {
                // Only an IOException with exactly this message shows the file-in-use dialog. Any
                // other IOException is rethrown with throw, which keeps its stack trace.
                if (e.Message == "The process cannot access the file because it is being used by another process.")
                {
                    var dialog = new FileInUseDialog { DataContext = this };
                    await ShowDialogAsync(dialog);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Writes the current property values to the model first. SetSimulator must have run
        /// already, because UpdateSimulator returns early on a null model and the next line would
        /// then throw.
        /// </summary>
        public Simulator GetSimulator()
        {
            UpdateSimulator();
            return _simulator.GetSimulator();
        }

        private async void SelectCompressorViewModelOnSelectionCancelled(object sender, EventArgs e)
        {
            SelectCompressorViewModel.SelectionCancelled -= SelectCompressorViewModelOnSelectionCancelled;
            SelectCompressorViewModel.CompressorSelected -= SelectCompressorViewModelOnCompressorSelected;
            await CloseDialogAsync();
        }

        /// <summary>
        /// The handlers are detached before the compressor is added, so the add happens once even
        /// if the event is raised again.
        /// </summary>
        private async void SelectCompressorViewModelOnCompressorSelected(object sender, Compressor e)
        {
            SelectCompressorViewModel.SelectionCancelled -= SelectCompressorViewModelOnSelectionCancelled;
            SelectCompressorViewModel.CompressorSelected -= SelectCompressorViewModelOnCompressorSelected;
            AddLibraryCompressor(e);
            await CloseDialogAsync();
        }
    }
}
