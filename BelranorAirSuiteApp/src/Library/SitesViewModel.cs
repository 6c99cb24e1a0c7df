/*
 * Page view model that pairs the shared site list with a full record for the current selection. A
 * selected site is re-fetched by Id from the site service and exposed as SelectedSite, with
 * ViewSelectedSite set. Deleting goes to the service first, then drops the site from the list and
 * clears the selection.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.Library
{
    public class SitesViewModel : ViewModelBase
    {
        private readonly ISiteService _siteService;
        private bool _viewSelectedSite;
        private Site _selectedSite;
        private RelayCommand _loadedCommand;
        private RelayCommand _selectedCommand;

        public SitesViewModel(IEntityListViewModel<Site> siteListViewModel, ISiteService siteService)
        {
            SiteListViewModel = siteListViewModel;
            _siteService = siteService;
        }

        public Site SelectedSite
        {
            get => _selectedSite;
            set => Set(ref _selectedSite, value);
        }

        public bool ViewSelectedSite
        {
            get => _viewSelectedSite;
            set => Set(ref _viewSelectedSite, value);
        }

        public IEntityListViewModel<Site> SiteListViewModel { get; set; }

        public RelayCommand LoadedCommand => _loadedCommand ?? (_loadedCommand = new RelayCommand(async () =>
        {
            // ConfigureAwait(true) resumes on the captured context, so the list's collections are
            // changed on the UI thread.
            await GetSitesAsync().ConfigureAwait(true);
        }));

        public RelayCommand SelectedCommand => _selectedCommand ?? (_selectedCommand = new RelayCommand(async () =>
        {
            var selectedRow = SiteListViewModel.GetSelectedRecord();
            await SelectedSiteChanged(selectedRow);
        }));

        public async Task GetSitesAsync()
        {
            await SiteListViewModel.Load();
        }

        public async Task SelectedSiteChanged(Site site)
        {
            if (site == null)
                return;

            var fetchedSite = await _siteService.Get(site.Id);
            ViewSelectedSite = true;
            SelectedSite = fetchedSite;
            // Raised again because Set stays silent when an equal value is assigned.
            RaisePropertyChanged(() => SelectedSite);
        }

        public async Task DeleteSiteAsync()
        {
            await _siteService.Delete(SelectedSite);

            // This must run before SelectedSite is cleared, because Remove looks up the site's Id.
            SiteListViewModel.Remove(SelectedSite);
            ViewSelectedSite = false;
            SelectedSite = null;
        }
    }
}
