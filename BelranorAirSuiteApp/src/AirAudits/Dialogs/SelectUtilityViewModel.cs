/*
 * Drives a utility picker. A UtilityListViewModel, resolved from the service locator in the
 * constructor, holds the list, and LoadAsync awaits its Load. The Select command raises
 * SelectionConfirmed with the list's current SelectedUtility, and the Cancel command raises
 * SelectionCancelled with empty arguments. Both commands are built on first read and then reused.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Threading.Tasks;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Backs the utility picker dialog. The choice leaves through SelectionConfirmed or
    /// SelectionCancelled, or through the dialog's own routed events.
    /// </summary>
    public class SelectUtilityViewModel : ViewModelBase
    {
        private UtilityListViewModel _utilityListViewModel;
        private RelayCommand _selectCommand;
        private RelayCommand _cancelCommand;

        public SelectUtilityViewModel()
        {
            UtilityListViewModel = ServiceLocator.Current.GetInstance<UtilityListViewModel>();
        }

        public event EventHandler<Utility> SelectionConfirmed;
        public event EventHandler SelectionCancelled;

        public UtilityListViewModel UtilityListViewModel
        {
            get => _utilityListViewModel;
            set => Set(ref _utilityListViewModel, value);
        }

        public async Task LoadAsync()
        {
            await UtilityListViewModel.Load();
        }

        /// <summary>
        /// With no CanExecute, this runs even when no utility is selected. With no subscribers, the
        /// null-conditional invoke does nothing.
        /// </summary>
        public RelayCommand SelectCommand => _selectCommand ?? (_selectCommand = new RelayCommand(
            () => SelectionConfirmed?.Invoke(this, UtilityListViewModel.SelectedUtility)));

        public RelayCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(
            () => SelectionCancelled?.Invoke(this, EventArgs.Empty)));
    }
}
