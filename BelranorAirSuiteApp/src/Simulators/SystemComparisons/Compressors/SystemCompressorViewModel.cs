/*
 * Keeps the compressor rows of one simulator system and drives the two compressor editors shown as
 * dialogs. SetSelectedCompressors fills the rows from a system. The add and edit commands load an
 * editor, remember which row is being edited and show the editor's dialog. The editors answer
 * through SaveCompressor and CancelCompressor, which replace or append a row and close the dialog.
 * LoadAsync fills the editors' lists, and every change to the rows recounts the invalid ones.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Compressors
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// The compressors of one simulator system: add, edit (the locked editor for a locked audit
    /// system), copy and remove. The edit dialogs save to the project, or to the project and the
    /// library, through their own view models. Valid when it holds at least one compressor and
    /// every one is valid.
    /// </summary>
    public class SystemCompressorViewModel : ValidatedViewModel
    {
        private readonly IDialogCoordinator _dialogCoordinator;
        /// <summary>
        /// The dialog currently shown, kept so it can be hidden when either editor reports back. It
        /// is null when no dialog is open.
        /// </summary>
        private BaseMetroDialog _activeDialog;
        /// <summary>
        /// The row being edited, or null while a new compressor is being added. OnSaveCompressor
        /// uses it to choose between replacing a row and appending one.
        /// </summary>
        private ISystemCompressorItemViewModel _editedCompressor;
        private ISystemCompressorItemViewModel _selectedCompressor;
        private bool _isLockedAuditSystem;
        private string _sequenceMode;

        public SystemCompressorViewModel(IDialogCoordinator dialogCoordinator)
        {
            _dialogCoordinator = dialogCoordinator;

            // Both editors come from the service locator and share the same save and cancel
            // handlers, so a save from either one lands in OnSaveCompressor.
            EditSystemCompressorViewModel = ServiceLocator.Current.GetInstance<EditSystemCompressorViewModel>();
            EditLockedSystemCompressorViewModel = ServiceLocator.Current.GetInstance<EditLockedSystemCompressorViewModel>();

            EditSystemCompressorViewModel.SaveCompressor += OnSaveCompressor;
            EditSystemCompressorViewModel.CancelCompressor += OnCancelCompressor;
            EditLockedSystemCompressorViewModel.SaveCompressor += OnSaveCompressor;
            EditLockedSystemCompressorViewModel.CancelCompressor += OnCancelCompressor;
        }

        public EditSystemCompressorViewModel EditSystemCompressorViewModel { get; }

        public EditLockedSystemCompressorViewModel EditLockedSystemCompressorViewModel { get; }

        public ObservableCollection<ISystemCompressorItemViewModel> Compressors { get; } = new ObservableCollection<ISystemCompressorItemViewModel>();

        public ISystemCompressorItemViewModel SelectedCompressor
        {
            get => _selectedCompressor;
            set => Set(ref _selectedCompressor, value);
        }

        public bool IsLockedAuditSystem
        {
            get => _isLockedAuditSystem;
            set => Set(ref _isLockedAuditSystem, value);
        }

        /// <summary>
        /// The system's sequencing mode, as chosen in the system summary.
        /// </summary>
        public string SequenceMode
        {
            get => _sequenceMode;
            set => Set(ref _sequenceMode, value);
        }

        public RelayCommand AddCompressorCommand => new RelayCommand(async () =>
        {
            _editedCompressor = null;
            // A new compressor gets an empty CompressorSpecs so the editor has specs to fill.
            // Adding always uses the unlocked editor, even for a locked audit system.
            EditSystemCompressorViewModel.SetExistingCompressor(new SystemCompressor { CompressorSpecs = new Core.LibraryModels.CompressorSpecs() });
            await ShowDialogAsync(new EditSystemCompressorDialog { DataContext = EditSystemCompressorViewModel });
        });

        public RelayCommand<ISystemCompressorItemViewModel> EditCompressorCommand => new RelayCommand<ISystemCompressorItemViewModel>(async compressor =>
        {
            // Set before the dialog opens, so a later save replaces this row.
            _editedCompressor = compressor;
            if (IsLockedAuditSystem)
            {
                EditLockedSystemCompressorViewModel.SetExistingCompressor(compressor.GetCompressor());
                await ShowDialogAsync(new EditLockedSystemCompressorDialog { DataContext = EditLockedSystemCompressorViewModel });
                return;
            }

            EditSystemCompressorViewModel.SetExistingCompressor(compressor.GetCompressor());
            await ShowDialogAsync(new EditSystemCompressorDialog { DataContext = EditSystemCompressorViewModel });
        });

        public RelayCommand<ISystemCompressorItemViewModel> CopyCompressorCommand => new RelayCommand<ISystemCompressorItemViewModel>(compressor =>
        {
            // The copy is appended at the end and named after the original with " Copy" added, so
            // "C1" becomes "C1 Copy".
            Compressors.Add(compressor.Copy($"{compressor.Name} Copy"));
            UpdateIsValid();
        });

        public RelayCommand<ISystemCompressorItemViewModel> RemoveCompressorCommand => new RelayCommand<ISystemCompressorItemViewModel>(compressor =>
        {
            Compressors.Remove(compressor);
            // Recounted after removing, so removing the last compressor makes the list invalid.
            UpdateIsValid();
        });

        /// <summary>
        /// A locked audit system lists its compressors as audit items.
        /// </summary>
        public void SetSelectedCompressors(SimulatorSystem system)
        {
            IsLockedAuditSystem = system.IsLockedAuditSystem;
            SequenceMode = system.SequencingMode;

            // The rows are rebuilt in Index order, each as an audit row when the system is a
            // locked audit system.
            Compressors.Clear();
            foreach (var compressor in system.Compressors.OrderBy(x => x.Index))
            {
                Compressors.Add(system.IsLockedAuditSystem
                    ? new SystemAuditCompressorItemViewModel(compressor)
                    : (ISystemCompressorItemViewModel)new SystemCompressorItemViewModel(compressor));
            }

            UpdateIsValid();
        }

        public async Task LoadAsync()
        {
            // Both editors are filled one after the other, the unlocked one first.
            await EditSystemCompressorViewModel.PopulateInitialListsAsync();
            await EditLockedSystemCompressorViewModel.PopulateInitialListsAsync();
        }

        public void SystemSummaryViewModelOnSequenceModeChanged(object sender, string sequenceMode)
        {
            // Keeps SequenceMode in step when the system summary reports a new mode. The signature
            // fits an event handler that takes a string.
            SequenceMode = sequenceMode;
        }

        private void UpdateIsValid()
        {
            // Counts the invalid rows and adds one for an empty list. Three rows with one invalid
            // give 1, no rows give 1, and all-valid rows give 0.
            InvalidPropertyCount = Compressors.Count(x => !x.IsValid) + (Compressors.Any() ? 0 : 1);
        }

        /// <summary>
        /// An edited compressor is replaced in its place; a new one is added at the end.
        /// </summary>
        private async void OnSaveCompressor(object sender, SystemCompressor compressor)
        {
            // The row type follows IsLockedAuditSystem at save time, matching how
            // SetSelectedCompressors builds rows.
            ISystemCompressorItemViewModel item = IsLockedAuditSystem
                ? new SystemAuditCompressorItemViewModel(compressor)
                : (ISystemCompressorItemViewModel)new SystemCompressorItemViewModel(compressor);

            if (_editedCompressor == null)
            {
                // A new compressor takes the current count as its Index, so with two rows it gets
                // 2 and sorts last when the system is loaded again.
                compressor.Index = Compressors.Count;
                Compressors.Add(item);
            }
            else
            {
                // The new row takes the edited row's position. The edited row must still be in the
                // list for IndexOf to find it.
                Compressors[Compressors.IndexOf(_editedCompressor)] = item;
            }

            UpdateIsValid();
            await CloseDialogAsync();
        }

        private async void OnCancelCompressor(object sender, EventArgs eventArgs)
        {
            await CloseDialogAsync();
        }

        private async Task ShowDialogAsync(BaseMetroDialog dialog)
        {
            _activeDialog = dialog;
            await _dialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }

        private async Task CloseDialogAsync()
        {
            // There is nothing to hide when no dialog is open, so a repeated close does nothing.
            if (_activeDialog == null) return;

            await _dialogCoordinator.HideMetroDialogAsync(this, _activeDialog);
            _activeDialog = null;
        }
    }
}
