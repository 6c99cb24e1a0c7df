/*
 * Backs a controls-comparison simulator editor: it holds a compressor's rated HP, flow and
 * load/unload pressures plus an observable list of CompressorControlViewModel entries, one per
 * compared control. SetSimulator copies a ControlsComparison model into these properties and
 * builds the entries. UpdateSimulator writes them back, and GetSimulator and GenerateReport call
 * it first so the model is current. LoadAsync fetches the type lists every entry needs. Entries
 * are added from a library compressor, added blank, copied, removed or recoloured through dialogs,
 * and the IDataErrorInfo indexer validates the form.
 */
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.Controls.Utilities;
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
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.Simulators.Controls.Types
{
    using EventArgs = System.EventArgs;
    public class ControlsComparisonViewModel : ValidatedViewModel2, IDataErrorInfo, ISimulatorViewModel
    {
        private readonly IDialogCoordinator _dialogCoordinator;
        private readonly ICompressorService _compressorService;
        private readonly IReportGenerator _reportGenerator;
        private readonly IControlsComparisonOutputFactory _controlsComparisonOutputFactory;

        /// <summary>
        /// This is the model being edited. The Name, CustomerName and ProjectName setters write
        /// straight into it, so SetSimulator must assign it before any of them is set, or they
        /// throw NullReferenceException.
        /// </summary>
        private ControlsComparison _simulator;
        /// <summary>
        /// Both type lists stay null until LoadAsync runs, which is why SetSimulator checks them
        /// before populating entries.
        /// </summary>
        private IEnumerable<CompressorType> _compressorTypes;
        private IEnumerable<CompressorControlType> _controlTypes;

        private RelayCommand _addLibraryCompressorCommand;
        private RelayCommand _addCustomControlCommand;

        private ObservableCollection<CompressorControlViewModel> _compressorControls;
        private string _name;
        private string _customerName;
        private string _projectName;
        private decimal _nominalHp;
        private decimal _ratedFlow;
        private decimal _ratedPressure;
        private decimal _loadPressure;
        private decimal _unloadPressure;

        public ControlsComparisonViewModel(ICompressorService compressorService,
            IDialogCoordinator dialogCoordinator, IReportGenerator reportGenerator, 
            IControlsComparisonOutputFactory controlsComparisonOutputFactory)
        {
            _compressorService = compressorService;
            _dialogCoordinator = dialogCoordinator;
            _reportGenerator = reportGenerator;

            CompressorControls = new ObservableCollection<CompressorControlViewModel>();
            // The selection view model comes from the service locator rather than the constructor
            // parameters. AddCompressorAsync subscribes to its events each time it opens the
            // selection dialog.
            SelectCompressorViewModel = ServiceLocator.Current.GetInstance<SelectCompressorViewModel>();
            _controlsComparisonOutputFactory = controlsComparisonOutputFactory;

            ChartLineViewModel = new ChartLineViewModel();
            // The line dialog reports Save or Cancel through these events. Both handlers close the
            // dialog, and Save first applies the colour swap in ColorChanged.
            ChartLineViewModel.ColorChangeSaved += ChartLineViewModelOnColorChangeSaved;
            ChartLineViewModel.ColorChangeCancelled += ChartLineViewModelOnColorChangeCancelled;
        }

        /// <summary>
        /// A new command is built on every read of this property. It ignores the dialog argument
        /// and just calls CloseDialogAsync.
        /// </summary>
        public RelayCommand<BaseMetroDialog> CloseDialogCommand => new RelayCommand<BaseMetroDialog>(async dialog => { await CloseDialogAsync(); });

        public RelayCommand AddLibraryCompressorCommand
        {
            // The command is created on first read and cached in the field, so bindings share one
            // instance.
            get { return _addLibraryCompressorCommand ?? (_addLibraryCompressorCommand = new RelayCommand(async () => { await AddCompressorAsync(); })); }
        }

        private async Task AddCompressorAsync()
        {
            // Both handlers detach themselves when either event fires, so a selection or a cancel
            // leaves no subscription behind for the next Add.
            SelectCompressorViewModel.SelectionCancelled += SelectCompressorViewModelOnSelectionCancelled;
            SelectCompressorViewModel.CompressorSelected += SelectCompressorViewModelOnCompressorSelected;

            await ShowSelectCompressorDialogAsync();
        }

        public RelayCommand AddCustomControlCommand
        {
            get { return _addCustomControlCommand ?? (_addCustomControlCommand = new RelayCommand(AddNewCompressor)); }
        }

        private async void SelectCompressorViewModelOnCompressorSelected(object sender, Compressor compressor)
        {
            // The handler unsubscribes first so it cannot run again for this dialog, then copies
            // the compressor in and closes.
            UnsubscribeToCompressorSelection();

            SetCompressor(compressor);

            await CloseDialogAsync();
        }

        private async void SelectCompressorViewModelOnSelectionCancelled(object sender, EventArgs eventArgs)
        {
            UnsubscribeToCompressorSelection();
            await CloseDialogAsync();
        }

        private void UnsubscribeToCompressorSelection()
        {
            SelectCompressorViewModel.SelectionCancelled -= SelectCompressorViewModelOnSelectionCancelled;
            SelectCompressorViewModel.CompressorSelected -= SelectCompressorViewModelOnCompressorSelected;
        }

        public async Task ShowSelectCompressorDialogAsync()
        {
            var dialog = new SelectCompressorDialog { DataContext = SelectCompressorViewModel };

            await ShowDialogAsync(dialog);
        }

        public SelectCompressorViewModel SelectCompressorViewModel { get; set; }

        public Compressor SelectedCompressor { get; set; }

        public ChartLineViewModel ChartLineViewModel { get; set; }

        public ObservableCollection<CompressorControlViewModel> CompressorControls
        {
            get => _compressorControls;
            set => Set(ref _compressorControls, value);
        }

        public string Name
        {
            get => _name;
            set
            {
                Set(ref _name, value);
                _simulator.Name = _name;
            }
        }

        public Core.SimulatorModels.Simulator GetSimulator()
        {
            // Syncs the editable properties and the control list into the model before returning
            // it, so callers see edits not yet pushed.
            UpdateSimulator();
            return _simulator.GetSimulator();
        }

        public string CustomerName
        {
            get => _customerName;
            set
            {
                Set(ref _customerName, value);
                _simulator.CustomerName = _customerName;
            }
        }

        public string ProjectName
        {
            get => _projectName;
            set
            {
                Set(ref _projectName, value);
                _simulator.ProjectName = _projectName;
            }
        }

        public decimal NominalHp
        {
            get => _nominalHp;
            set => Set(ref _nominalHp, value);
        }

        public decimal RatedFlow
        {
            get => _ratedFlow;
            set => Set(ref _ratedFlow, value);
        }

        public decimal RatedPressure
        {
            get => _ratedPressure;
            set => Set(ref _ratedPressure, value);
        }

        public decimal LoadPressure
        {
            get => _loadPressure;
            set
            {
                // Set returns true only when the value changed. Raising UnloadPressure then makes
                // bindings re-query the indexer, whose UnloadPressure rule compares against
                // LoadPressure; for example, load 110 with unload 100 flags unload.
                if (Set(ref _loadPressure, value))
                {
                    RaisePropertyChanged(nameof(UnloadPressure));
                }
            }
        }

        public decimal UnloadPressure
        {
            get => _unloadPressure;
            set => Set(ref _unloadPressure, value);
        }

        public CompressorControlViewModel CurrentControl { get; set; }

        public async Task LoadAsync()
        {
            await SelectCompressorViewModel.LoadWithoutDryersAsync();

            _compressorTypes = await _compressorService.GetCompressorTypes();
            _controlTypes = await _compressorService.GetControlTypes();

            // Centrifugal compressor types, and control types whose name contains "IGV With", are
            // dropped from the lists offered to entries. Where is deferred, so the filter runs
            // again each time these fields are enumerated.
            _compressorTypes = _compressorTypes.Where(x => !x.IsCentrifugal);
            _controlTypes = _controlTypes.Where(x => !x.Name.Contains("IGV With"));

            // Entries built by a SetSimulator call that ran before this point have no lists yet.
            // They get them here, and their saved control type is reapplied against the new lists.
            CompressorControls.ToList().ForEach(controlVm =>
            {
                controlVm.PopulateLists(_compressorTypes, _controlTypes);
                controlVm.SetControlType(controlVm.ControlType, controlVm.CompressorType);
            });
        }

        private async void ControlVmOnColorSelectorClicked(object sender, CompressorControlViewModel controlViewModel)
        {
            // The dialog binds to ChartLineViewModel with this entry's line as current.
            // CurrentControl records which entry the edit belongs to, so ColorChanged can apply it
            // on Save.
            SetCurrentLine(controlViewModel.LineSettings);

            CurrentControl = controlViewModel;

            var dialog = new SelectLineConfigDialog() { DataContext = ChartLineViewModel };
            await ShowDialogAsync(dialog);
        }

        public void SetCurrentLine(IReportChartLine line)
        {
            ChartLineViewModel.SetCurrentLine(line);
        }

        private void ControlVmOnRemoveCompressorControlClicked(object sender, CompressorControlViewModel compressorControlViewModel)
        {
            RemoveControl(compressorControlViewModel);
            // Raising CompressorControls makes bindings re-query the indexer, so the at-least-one,
            // all-valid rule is rechecked after the list changes. The copy and invalid-count
            // handlers do the same.
            RaisePropertyChanged(nameof(CompressorControls));
        }

        private void ControlVmOnCopyCompressorControlClicked(object sender, CompressorControlViewModel compressorControlViewModel)
        {
            CopyControl(compressorControlViewModel);
            RaisePropertyChanged(nameof(CompressorControls));
        }

        private void ControlVmOnInvalidPropertyCountChanged(object sender, int i)
        {
            RaisePropertyChanged(nameof(CompressorControls));
        }

        public async Task GenerateReport(Project project)
        {
            UpdateSimulator();
            // UpdateSimulator runs first so the output reflects current edits. The output is built
            // outside the try block, so an IOException from it is not handled here.
            await _controlsComparisonOutputFactory.BuildOutput(_simulator);

            try
            {
                var reportTemplate = new ReportTemplate { Id = 9 };
                var simulatorSection = new SimulatorReportSection(reportTemplate, _simulator, 5);

                var sections = new List<IReportSection> { simulatorSection };

                // The save is recorded as a user activity against the simulator's Id before the
                // report is created, so it is logged even if Create then throws.
                await ServiceLocator.Current.GetInstance<IUserActivityService>().AddEventAsync(new SaveControlsComparisonReportUserActivity(), _simulator.Id);

                _reportGenerator.Create(project, sections, "Controls Comparison Report");
            }
            catch (IOException x)
            {
                // Only an IOException whose message equals this exact text shows the file-in-use
                // dialog. Any other IOException is rethrown with its original stack.
                if (x.Message == "The process cannot access the file because it is being used by another process.")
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

        public void SetSimulator(ISimulator simulator)
        {
            var controlList = new List<CompressorControlViewModel>();

            // The cast throws InvalidCastException for any other ISimulator. _simulator is
            // assigned before the property setters run because Name writes through to it.
            _simulator = (ControlsComparison)simulator;

            Name = _simulator.Name;
            NominalHp = _simulator.NominalHp;
            RatedFlow = _simulator.RatedFlow;
            RatedPressure = _simulator.RatedPressure;
            LoadPressure = _simulator.LoadPressure;
            UnloadPressure = _simulator.UnloadPressure;

            // Entries are built in ControlIndex order, the order UpdateSimulator last assigned.
            // Their lists are filled only if LoadAsync has already run.
            _simulator.CompressorControls.OrderBy(x => x.ControlIndex).ToList().ForEach(c =>
            {
                var controlViewModel = new CompressorControlViewModel(c);

                if (_compressorTypes != null && _controlTypes != null)
                {
                    controlViewModel.PopulateLists(_compressorTypes, _controlTypes);
                    controlViewModel.SetControlType(c.ControlType, c.CompressorType);
                }

                SubscribeToEvents(controlViewModel);
                controlList.Add(controlViewModel);
            });

            // Replacing the whole collection raises one CompressorControls notification instead of
            // one per added entry.
            CompressorControls = new ObservableCollection<CompressorControlViewModel>(controlList);
        }

        public void UpdateSimulator()
        {
            // Does nothing before SetSimulator has run. Otherwise Name must be non-null, because
            // Trim is called on it.
            if (_simulator != null)
            {
                _simulator.Name = Name.Trim();
                _simulator.NominalHp = NominalHp;
                _simulator.RatedFlow = RatedFlow;
                _simulator.RatedPressure = RatedPressure;
                _simulator.LoadPressure = LoadPressure;
                _simulator.UnloadPressure = UnloadPressure;
                _simulator.CustomerName = CustomerName;

                // Model controls that no entry holds yet are appended at the end of the model
                // list, and the next statement removes controls that no entry holds. Example:
                // model [A, B] with entries [C, A] becomes [A, B, C], then [A, C], so C gets
                // ControlIndex 1 below although it is first on screen.
                CompressorControls.ToList().ForEach(c =>
                {
                    if (!_simulator.CompressorControls.Contains(c.SimulatorControl))
                    {
                        _simulator.CompressorControls.Add(c.SimulatorControl);
                    }
                });

                // ToList copies the matches first, so removing items from the model does not
                // modify the collection while it is being enumerated.
                _simulator.CompressorControls
                    .Where(c => (!CompressorControls.Select(vm => vm.SimulatorControl).Contains(c))).ToList()
                    .ForEach(item => { _simulator.CompressorControls.Remove(item); });

                // Renumbers the controls 0..n-1 in model order; each keeps the colour it was given.
                var colorIndex = 0;
                foreach (var simulatorControl in _simulator.CompressorControls)
                {
                    simulatorControl.ControlIndex = colorIndex;
                    colorIndex++;
                }
            }
        }

        public void SetCompressor(Compressor existingCompressor)
        {
            // The library compressor's nominal HP and its rated full-load pressure and capacity
            // overwrite the form's rating fields.
            NominalHp = existingCompressor.NominalHp;
            RatedPressure = existingCompressor.CompressorSpecs.RatedFullLoadPressure;
            RatedFlow = existingCompressor.CompressorSpecs.RatedFullLoadCapacity;

            var color = GetNewColor();

            // The predicate picks the first entry whose CompressorId is not Guid.Empty, meaning
            // one already tied to a compressor. That entry is removed and its colour reused;
            // otherwise the next colour by count is used.
            var emptyControl = CompressorControls.FirstOrDefault(c => !c.CompressorId.Equals(Guid.Empty));
            if (emptyControl != null)
            {
                color = emptyControl.Color;
                CompressorControls.Remove(emptyControl);
            }

            var controlViewModel = new CompressorControlViewModel(existingCompressor, color);
            controlViewModel.PopulateLists(_compressorTypes, _controlTypes);
            controlViewModel.SetControlType(existingCompressor.ControlType, existingCompressor.Type);

            SubscribeToEvents(controlViewModel);
            // The new entry goes to the top of the list, not the end.
            CompressorControls.Insert(0, controlViewModel);

            RaisePropertyChanged(nameof(CompressorControls));
        }

        public void AddNewCompressor()
        {
            // A blank entry starts at 25 unload power percent and 30 blow-down cycle time, with
            // SystemVolume set to DefaultDecimal.UnsetValue. It is appended at the end.
            var controlViewModel = new CompressorControlViewModel
            {
                Color = GetNewColor(),
                UnloadPowerPercent = 25.00M,
                BlowDownCycleTime = 30.00M,
                SystemVolume = DefaultDecimal.UnsetValue
            };

            SubscribeToEvents(controlViewModel);

            controlViewModel.PopulateLists(_compressorTypes, _controlTypes);

            CompressorControls.Add(controlViewModel);
            RaisePropertyChanged(nameof(CompressorControls));
        }

        public void RemoveControl(CompressorControlViewModel removedItem)
        {
            // Detaching the four handlers that SubscribeToEvents attached stops the removed entry
            // from calling back into this view model. The model keeps its control until
            // UpdateSimulator drops it.
            removedItem.InvalidPropertyCountChanged -= ControlVmOnInvalidPropertyCountChanged;
            removedItem.CopyCompressorControlClicked -= ControlVmOnCopyCompressorControlClicked;
            removedItem.RemoveCompressorControlClicked -= ControlVmOnRemoveCompressorControlClicked;
            removedItem.ColorSelectorClicked -= ControlVmOnColorSelectorClicked;

            CompressorControls.Remove(removedItem);
        }

        private string GetNewColor()
        {
            // The colour is chosen by the current entry count: with 2 entries, the new one gets
            // AcceptedColors[2]. Once the count reaches the list's size, every new entry gets the
            // last colour, so colours repeat.
            if (CompressorControls.Count < ReportingConstants.AcceptedColors.Count)
            {
                return ReportingConstants.AcceptedColors[CompressorControls.Count];
            }

            return ReportingConstants.AcceptedColors.Last();
        }

        public void ColorChanged()
        {
            // Swaps colours: if another entry already uses the chosen colour, it takes over
            // CurrentControl's old one. Example: A is red and B is blue; A picks blue, so B
            // becomes red and A blue. CurrentControl must already be set by a colour selector
            // click.
            var currentColor = CurrentControl.Color;
            var newColor = CurrentControl.LineSettings.Color;

            var activeControl = CompressorControls.FirstOrDefault(c => c.Color.Equals(newColor));

            if (activeControl != null)
            {
                // The swapped entry's Color and its LineSettings colour are both set, so the two
                // stay equal.
                activeControl.Color = activeControl.LineSettings.Color = currentColor;
            }

            CurrentControl.Color = newColor;
            // The line width chosen in the dialog is written directly to the model control.
            CurrentControl.SimulatorControl.LineWidth = CurrentControl.LineSettings.LineWidth;
        }

        public void CopyControl(CompressorControlViewModel selectedControl)
        {
            // The copy gets its own colour by count, has the source's control and compressor types
            // applied against the current lists, and is appended. The click handler raises
            // CompressorControls afterwards.
            var copiedControl = selectedControl.Copy();
            copiedControl.Color = GetNewColor();

            copiedControl.PopulateLists(_compressorTypes, _controlTypes);
            copiedControl.SetControlType(selectedControl.ControlType, selectedControl.CompressorType);

            SubscribeToEvents(copiedControl);
            CompressorControls.Add(copiedControl);
        }

        /// <summary>
        /// IDataErrorInfo's object-level error is always empty; only per-property messages are
        /// reported.
        /// </summary>
        public string Error => string.Empty;

        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;

                // Each Validate* method returns true when its value breaks the rule, and the
                // paired message describes that failure. Names not listed here return an empty
                // string.
                switch (columnName)
                {
                    case nameof(Name):
                        result = ValidateProperty(nameof(Name), ValidateName, "A simulator name is required.");
                        break;
                    case nameof(RatedPressure):
                        result = ValidateProperty(nameof(RatedPressure), ValidateRatedPressure, "Rated pressure must be between 40 and 500 (psig).");
                        break;
                    case nameof(RatedFlow):
                        result = ValidateProperty(nameof(RatedFlow), ValidateRatedFlow, "Rated flow must be greater than 0 and at most 100,000 CFM.");
                        break;
                    case nameof(NominalHp):
                        result = ValidateProperty(nameof(NominalHp), ValidateNominalHp, "Nominal HP must be greater than 0.");
                        break;
                    case nameof(LoadPressure):
                        result = ValidateProperty(nameof(LoadPressure), ValidateLoadPressure, "Load pressure must be between 40 and 500 (psig).");
                        break;
                    case nameof(UnloadPressure):
                        result = ValidateProperty(nameof(UnloadPressure), ValidateUnloadPressure, $"Unload pressure must be between 40 and 500 (psig), and unload pressure must be greater than load pressure.");
                        break;
                    case nameof(CompressorControls):
                        result = ValidateProperty(nameof(CompressorControls), ValidateCompressorControls, $"All controls must be valid, and at least 1 control is required.");
                        break;

                }

                return result;
            }
        }

        private bool ValidateName()
        {
            return string.IsNullOrWhiteSpace(Name);
        }

        private bool ValidateRatedPressure()
        {
            // Bounds are inclusive: 40 and 500 pass, and 39.9 fails.
            return RatedPressure < 40.0M || RatedPressure > 500.0M;
        }

        private bool ValidateRatedFlow()
        {
            // Zero fails, 100,000 passes and 100,000.01 fails.
            return RatedFlow <= 0 || RatedFlow > 100000.00M;
        }

        private bool ValidateNominalHp()
        {
            return NominalHp <= 0;
        }

        private bool ValidateLoadPressure()
        {
            return LoadPressure < 40.0M || LoadPressure > 500.0M;
        }

        private bool ValidateUnloadPressure()
        {
            // Equal pressures fail: load 100 with unload 100 is an error, while unload 100.1
            // passes if it lies within 40 to 500.
            return UnloadPressure < 40.0M || UnloadPressure > 500.0M || UnloadPressure <= LoadPressure;
        }

        private bool ValidateCompressorControls()
        {
            // The check fails when the list is empty or any entry reports IsValid false.
            return CompressorControls.Any(x => !x.IsValid) || !CompressorControls.Any();
        }

        private void SubscribeToEvents(CompressorControlViewModel controlViewModel)
        {
            // Every path that adds an entry (SetSimulator, SetCompressor, AddNewCompressor and
            // CopyControl) calls this, and RemoveControl detaches the same four handlers.
            controlViewModel.InvalidPropertyCountChanged += ControlVmOnInvalidPropertyCountChanged;
            controlViewModel.CopyCompressorControlClicked += ControlVmOnCopyCompressorControlClicked;
            controlViewModel.RemoveCompressorControlClicked += ControlVmOnRemoveCompressorControlClicked;
            controlViewModel.ColorSelectorClicked += ControlVmOnColorSelectorClicked;
        }

        private async void ChartLineViewModelOnColorChangeCancelled(object sender, EventArgs eventArgs)
        {
            await CloseDialogAsync();
        }

        private async void ChartLineViewModelOnColorChangeSaved(object sender, IReportChartLine reportChartLine)
        {
            // ColorChanged reads CurrentControl, which was set when the colour selector was
            // clicked.
            ColorChanged();
            await CloseDialogAsync();
        }
    }
}
