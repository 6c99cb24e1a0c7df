/*
 * Holds one site while it is edited. SetSite hands the site to the location and conditions view
 * models, which fill their own fields from it. LoadedCommand then loads the location list for the
 * user's settings. SaveSiteAsync copies the fields of both view models back onto that same site
 * object and passes it to ISiteService.Save, so SetSite must run before saving.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.Library.Controls;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.Library
{
    /// <summary>
    /// Backs AddEditSitePage: the site's location and conditions, each in its own view model;
    /// SaveSiteAsync writes them back into the site and saves it through ISiteService.
    /// </summary>
    public class AddEditSiteViewModel : ViewModelBase
    {
        private readonly ISiteService _siteService;
        private readonly IUserSettingsCache _userSettingsCache;
        /// <summary>
        /// The site being edited. It is null until SetSite runs, and SaveSiteAsync changes and
        /// saves this same instance.
        /// </summary>
        private Site _site;
        private RelayCommand _loadedCommand;

        public AddEditSiteViewModel(ISiteService siteService, IUserSettingsCache userSettingsCache, SiteLocationViewModel locationViewModel)
        {
            _siteService = siteService;
            _userSettingsCache = userSettingsCache;
            LocationViewModel = locationViewModel;
            ConditionsViewModel = new SiteConditionsViewModel();
        }

        public SiteLocationViewModel LocationViewModel { get; }

        public SiteConditionsViewModel ConditionsViewModel { get; }

        /// <summary>
        /// A duplicate city and location is refused like a field in error.
        /// </summary>
        public bool IsValid => LocationViewModel.IsValid && ConditionsViewModel.IsValid && !LocationViewModel.IsDuplicateSite;

        /// <summary>
        /// Built on first use and then reused, so the view always binds the same command.
        /// </summary>
        public RelayCommand LoadedCommand => _loadedCommand ??= new RelayCommand(async () => await GetLocationsAsync());

        public void SetSite(Site site)
        {
            _site = site;
            LocationViewModel.SetLocation(site);
            ConditionsViewModel.SetConditions(site);
        }

        public async Task GetLocationsAsync()
        {
            // The user settings are read from the cache on every call, so each load uses the
            // current settings.
            await LocationViewModel.GetLocationsAsync(_userSettingsCache.GetUserSettings());
        }

        public async Task SaveSiteAsync()
        {
            // Writes the edited values onto the site passed to SetSite, not onto a copy, so a
            // caller holding that site sees the changes even before Save completes. The location
            // is stored only as its Id.
            _site.City = LocationViewModel.City;
            _site.PostalCode = LocationViewModel.PostalCode;
            _site.LocationId = LocationViewModel.GetLocation().Id;
            _site.Elevation = ConditionsViewModel.Elevation;
            _site.SummerAmbientTemperature = ConditionsViewModel.SummerAmbientTemperature;
            _site.WinterAmbientTemperature = ConditionsViewModel.WinterAmbientTemperature;
            _site.AverageTemperature = ConditionsViewModel.AverageTemperature;
            _site.SummerRelativeHumidity = ConditionsViewModel.SummerRelativeHumidity;
            _site.WinterRelativeHumidity = ConditionsViewModel.WinterRelativeHumidity;
            _site.AverageHumidity = ConditionsViewModel.AverageHumidity;

            await _siteService.Save(_site);
        }
    }
}
