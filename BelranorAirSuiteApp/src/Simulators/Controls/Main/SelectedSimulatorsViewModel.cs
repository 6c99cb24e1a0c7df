/*
 * Keeps the open simulator view models in an observable list, tracks which one is selected, and
 * rebuilds the list from simulator models. Every view model added here has its
 * InvalidPropertyCountChanged routed to one handler that raises PropertyChanged for Simulators, so
 * bindings and the IDataErrorInfo indexer re-read the validation. Adding allows at most one system
 * comparison, and removing moves the selection to a neighbour or to an empty placeholder.
 * SetSimulatorsAsync maps each model to a matching view model by its type and tries to keep both
 * the selected position and the selected system by name.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Simulators.Controls.Types;
using Belranor.AirSuite.App.Simulators.Interfaces;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Systems;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Service.Models.Simulators;

namespace Belranor.AirSuite.App.Simulators.Controls.Main
{
    public class SelectedSimulatorsViewModel : ValidatedViewModel2, IDataErrorInfo
    {
        public SelectedSimulatorsViewModel()
        {
            Simulators = new ObservableCollection<ISimulatorViewModel>();
        }

        private ISimulatorViewModel _selectedSimulator;
        public ISimulatorViewModel SelectedSimulator
        {
            get => _selectedSimulator; 
            set => Set(ref _selectedSimulator, value);
        }

        public ObservableCollection<ISimulatorViewModel> Simulators { get; }

        /// <summary>
        /// Computed on each read, so every change to the list is followed by a manual
        /// RaisePropertyChanged for it.
        /// </summary>
        public bool HasSimulators => Simulators.Any();

        public void AddSimulator(ISimulatorViewModel simulator)
        {
            // Ensure only one system comparison.
            if (simulator is SystemComparisonViewModel && Simulators.Any(x => x is SystemComparisonViewModel)) return;

            // A rejected second system comparison returns before this point, so it gets no handler
            // and does not become selected.
            Simulators.Add(simulator);
            simulator.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

            SelectedSimulator = simulator;

            RaisePropertyChanged(nameof(HasSimulators));
            // Simulators is raised even though the collection instance stays the same, so bindings
            // and the validation indexer re-read it.
            RaisePropertyChanged(nameof(Simulators));
        }

        private GalaSoft.MvvmLight.Command.RelayCommand<ISimulatorViewModel> _removeSimulatorCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand<ISimulatorViewModel> RemoveSimulatorCommand => _removeSimulatorCommand ?? (_removeSimulatorCommand = new GalaSoft.MvvmLight.Command.RelayCommand<ISimulatorViewModel>(simulator =>
                                                                                                                                    {
                                                                                                                                        // Index and selection state are captured before
                                                                                                                                        // removal, because RemoveAt shifts the later items.
                                                                                                                                        // The simulator must be in the list, since IndexOf
                                                                                                                                        // then gives -1 and RemoveAt throws
                                                                                                                                        // ArgumentOutOfRangeException.
                                                                                                                                        int index = Simulators.IndexOf(simulator);
                                                                                                                                        bool active = simulator == SelectedSimulator;

                                                                                                                                        Simulators.RemoveAt(index);

                                                                                                                                        RaisePropertyChanged(nameof(HasSimulators));
                                                                                                                                        RaisePropertyChanged(nameof(Simulators));

                                                                                                                                        if (!active) return;

                                                                                                                                        // Worked example: in [A,B,C], removing the selected
                                                                                                                                        // B at index 1 selects A. Removing the selected A at
                                                                                                                                        // index 0 leaves [B,C], and B, now at index 0, is
                                                                                                                                        // selected. Removing the only item selects the empty
                                                                                                                                        // placeholder.
                                                                                                                                        if (index > 0) SelectedSimulator = Simulators[index - 1];
                                                                                                                                        else if (!Simulators.Any())
                                                                                                                                        {
                                                                                                                                            SelectedSimulator = Service.Models.Simulators.EmptySimulatorViewModel.Create();
                                                                                                                                        }
                                                                                                                                        else SelectedSimulator = Simulators[index];
                                                                                                                                    }));

        public async Task SetSimulatorsAsync(IEnumerable<ISimulator> simulators)
        {
            // Empty input leaves the current list and selection untouched.
            if (!simulators.Any()) return;

            // Recorded before the list is cleared. It is -1 when the selection is not in the list,
            // for example the empty placeholder.
            int index = Simulators.IndexOf(SelectedSimulator);

            var simulatorsViewModels = new List<ISimulatorViewModel>();
            foreach (var simulator in simulators)
            {
                // Models matching none of the three types are skipped and produce no view model.
                if (simulator is ControlsComparison controlsComparison)
                {
                    var viewModel = ServiceLocator.Current.GetInstance<ControlsComparisonViewModel>();
                    viewModel.SetSimulator(controlsComparison);
                    viewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

                    simulatorsViewModels.Add(viewModel);
                }
                else if (simulator is BasicComparison basicComparison)
                {
                    var viewModel = ServiceLocator.Current.GetInstance<BasicComparisonViewModel>();
                    await viewModel.LoadAsync();
                    viewModel.SetSimulator(basicComparison);
                    viewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

                    simulatorsViewModels.Add(viewModel);
                }
                else if (simulator is SystemComparison systemComparison)
                {
                    var viewModel = ServiceLocator.Current.GetInstance<SystemComparisonViewModel>();
                    await viewModel.SetSimulator(systemComparison);
                    viewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

                    // The old list is still intact here, because clearing happens after the loop.
                    // The new system comparison takes over the system chosen in the old one,
                    // matched by SystemName, or null if no name matches.
                    var vm = Simulators?.FirstOrDefault(x => x is SystemComparisonViewModel);

                    if (vm is SystemComparisonViewModel systemsVM && systemsVM.SelectedSystem != null)
                    {
                        string systemname = systemsVM.SelectedSystem.SystemSummaryViewModel.SystemName;
                        viewModel.SelectedSystem = viewModel.Systems.FirstOrDefault(x => x.SystemSummaryViewModel.SystemName == systemname);
                    }

                    simulatorsViewModels.Add(viewModel);
                }
            }

            if (Simulators != null)
            {
                Simulators.Clear();

                // If no model matched a known type, the list is empty at this point and First()
                // below throws InvalidOperationException. Worked example: an old index of 1 with
                // three new items selects Simulators[1], and an old index of -1 selects the first
                // item.
                foreach (var viewModel in simulatorsViewModels) Simulators.Add(viewModel);

                // When the new list is shorter than the old selection index, the first item is
                // selected instead.
                SelectedSimulator = index != -1 && index < Simulators.Count ? Simulators[index] : Simulators.First();

                RaisePropertyChanged(nameof(HasSimulators));
                RaisePropertyChanged(nameof(Simulators));
            }
        }

        private void ViewModelOnInvalidPropertyCountChanged(object sender, int i)
        {
            // Any child's change in invalid-property count re-raises Simulators, so the indexer's
            // validation is queried again.
            RaisePropertyChanged(nameof(Simulators));
        }
        
        /// <summary>
        /// Only Simulators is validated. Every other column returns an empty string, which
        /// IDataErrorInfo treats as no error.
        /// </summary>
        public string this[string columnName] => columnName switch
        {
            nameof(Simulators) => ValidateProperty(nameof(Simulators), ValidateSimulators, "All simulators must be valid."),
            _ => string.Empty,
        };

        /// <summary>
        /// Returns true when at least one simulator is invalid. It returns false for an empty list,
        /// since All is true on an empty sequence.
        /// </summary>
        private bool ValidateSimulators() => !Simulators.All(x => x.IsValid);

        /// <summary>
        /// No object-level error is ever reported.
        /// </summary>
        public string Error => string.Empty;
    }
}
