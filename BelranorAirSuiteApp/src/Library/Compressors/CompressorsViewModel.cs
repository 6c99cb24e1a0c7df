/*
 * Drives the compressor library screen: a list view model taken from the service locator, the
 * compressor shown in detail, and admin mode. LoadedCommand fills the list, then reads admin mode
 * from the user settings cache. SelectedCommand passes the list's selected record on, and the full
 * compressor is fetched by Id through the compressor service. ViewSelectedCompressor is true only
 * while a fetched compressor is shown, and deletion goes through the service before the list is
 * updated.
 */
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class CompressorsViewModel : ViewModelBase
    {
        private readonly ICompressorService _compressorService;
        private readonly IUserSettingsCache _userSettingsCache;
        private Compressor _selectedCompressor;
        private bool _viewSelectedCompressor;
        private bool _isAdminModeEnabled;
        private RelayCommand _selectedCommand;

        public CompressorsViewModel(ICompressorService compressorService, IUserSettingsCache userSettingsCache)
        {
            _compressorService = compressorService;
            _userSettingsCache = userSettingsCache;
            CompressorListViewModel = ServiceLocator.Current.GetInstance<CompressorListViewModel>();
            ViewSelectedCompressor = false;
        }

        public CompressorListViewModel CompressorListViewModel { get; set; }

        public bool IsAdminModeEnabled
        {
            get => _isAdminModeEnabled;
            set => Set(ref _isAdminModeEnabled, value);
        }

        public Compressor SelectedCompressor
        {
            get => _selectedCompressor;
            set => Set(ref _selectedCompressor, value);
        }

        public bool ViewSelectedCompressor
        {
            get => _viewSelectedCompressor;
            set => Set(ref _viewSelectedCompressor, value);
        }

        /// <summary>
        /// A new command is built on every read, unlike SelectedCommand, which is created once and
        /// cached.
        /// </summary>
        public RelayCommand LoadedCommand =>
            new RelayCommand(async () =>
            {
                await GetCompressorsAsync();
                IsAdminModeEnabled = _userSettingsCache.GetAdminMode();
            });

        public RelayCommand SelectedCommand => _selectedCommand ?? (_selectedCommand = new RelayCommand(
                                                   async () =>
                                                   {
                                                       await SelectedCompressorChanged(CompressorListViewModel.GetSelectedRecord());
                                                   }));

        /// <summary>
        /// Load is called directly and nothing is awaited, so the returned task has already
        /// completed.
        /// </summary>
        private async Task GetCompressorsAsync()
        {
            CompressorListViewModel.Load();
        }

        public async Task SelectedCompressorChanged(Compressor compressor)
        {
            // With no selection the detail view is cleared and hidden.
            if (compressor == null)
            {
                SelectedCompressor = null;
                ViewSelectedCompressor = false;
                return;
            }

            // The list record is replaced by the compressor the service returns for its Id, and
            // the detail view is shown only after that fetch completes.
            SelectedCompressor = await _compressorService.Get(compressor.Id);
            ViewSelectedCompressor = true;
            RaisePropertyChanged("SelectedCompressor");
        }

        public async Task DeleteCompressorAsync()
        {
            // This expects a selected compressor: it is deleted through the service first, then
            // the same instance is removed from the list and the detail view is cleared.
            await _compressorService.Delete(SelectedCompressor);
            CompressorListViewModel.Remove(SelectedCompressor);
            ViewSelectedCompressor = false;
            SelectedCompressor = null;
        }
    }
}
