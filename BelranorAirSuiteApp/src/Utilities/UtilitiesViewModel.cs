/*
 * Loads the shared UtilityListViewModel when LoadedCommand runs and tracks the chosen utility.
 * DeleteUtilityAsync works in a fixed order: it first deletes SelectedUtility through
 * IUtilityService, then drops it from that list, then clears the selection.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.AirAudits;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.Utilities
{
    /// <summary>
    /// Backs UtilitiesPage: the utility list, the selected utility and its removal.
    /// </summary>
    public class UtilitiesViewModel : ViewModelBase
    {
        private readonly IUtilityService _utilityService;
        private Utility _selectedUtility;
        private RelayCommand _loadedCommand;

        public UtilitiesViewModel(UtilityListViewModel utilityListViewModel, IUtilityService utilityService)
        {
            UtilityListViewModel = utilityListViewModel;
            _utilityService = utilityService;
        }

        public UtilityListViewModel UtilityListViewModel { get; }

        public Utility SelectedUtility
        {
            get => _selectedUtility;
            set => Set(ref _selectedUtility, value);
        }

        /// <summary>
        /// The command is created on first access and then reused. The async lambda becomes an
        /// async void delegate, so the command returns before Load finishes.
        /// </summary>
        public RelayCommand LoadedCommand => _loadedCommand ??= new RelayCommand(async () => await UtilityListViewModel.Load());

        /// <summary>
        /// The list changes only after the service call completes without throwing. Clearing the
        /// selection last goes through Set, which raises PropertyChanged when a utility was
        /// selected.
        /// </summary>
        public async Task DeleteUtilityAsync()
        {
            await _utilityService.Delete(SelectedUtility);
            UtilityListViewModel.Remove(SelectedUtility);
            SelectedUtility = null;
        }
    }
}
