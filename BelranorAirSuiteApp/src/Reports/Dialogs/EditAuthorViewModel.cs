/*
 * Holds the editable author fields and the location list for the author dialog. LoadedCommand
 * first loads the user's settings from the cached profile and then fetches the locations for the
 * settings' region, sorted by name. The order matters because GetLocationsAsync does nothing while
 * the settings are null. The text fields and SelectedLocation are plain change-notifying
 * properties with no loading or saving here.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.Reports.Dialogs;

public class EditAuthorViewModel : ViewModelBase
{
    private readonly IUserSettingsService _userSettingsService;
    private readonly ILocationService _locationService;
    private readonly IAuthenticationHelper _authenticationHelper;
    /// <summary>
    /// Null until GetUserSettings finds a cached profile. If no profile is found, it stays null and
    /// Locations is never filled.
    /// </summary>
    private UserSettings _userSettings;
    private RelayCommand _loadedCommand;
    private Location _selectedLocation;
    private string _distributor;
    private string _performedBy;
    private string _address;
    private string _postalCode;
    private string _city;

    public EditAuthorViewModel(
        IAuthenticationHelper authenticationHelper,
        ILocationService locationService,
        IUserSettingsService userSettingsService)
    {
        _authenticationHelper = authenticationHelper;
        _locationService = locationService;
        _userSettingsService = userSettingsService;        
    }

    /// <summary>
    /// The two awaits run in sequence, so the location fetch sees the settings that were just
    /// loaded.
    /// </summary>
    public RelayCommand LoadedCommand => _loadedCommand ??= new RelayCommand(async () =>
                                            {
                                                await GetUserSettings();
                                                await GetLocationsAsync();
                                            });

    public Location SelectedLocation
    {
        get { return _selectedLocation; }
        set { Set(ref _selectedLocation, value); }
    }

    public string Distributor
    {
        get { return _distributor; }
        set { Set(ref _distributor, value); }
    }

    public string PerformedBy
    {
        get { return _performedBy; }
        set { Set(ref _performedBy, value); }
    }

    public string Address
    {
        get { return _address; }
        set { Set(ref _address, value); }
    }

    public string PostalCode
    {
        get { return _postalCode; }
        set { Set(ref _postalCode, value); }
    }

    public string City
    {
        get { return _city; }
        set { Set(ref _city, value); }
    }

    /// <summary>
    /// The auto-property raises no change notification itself, so GetLocationsAsync raises it after
    /// replacing the list.
    /// </summary>
    public ObservableCollection<Location>? Locations { get; set; }

    public async Task GetLocationsAsync()
    {
        if (_userSettings != null)
        {
            var locations = await _locationService.GetLocationsForCurrentRegionAsync(_userSettings.UserRegion);
            // Example: locations named "Oslo" and "Bergen" arrive in the order Bergen, Oslo.
            Locations = new ObservableCollection<Location>(locations.OrderBy(l => l.Name));
            RaisePropertyChanged(() => Locations);
            // Raised even though SelectedLocation is unchanged, so bindings read it again against
            // the new list.
            RaisePropertyChanged(() => SelectedLocation);
        }
    }

    public async Task GetUserSettings()
    {
        // Without a cached profile, _userSettings keeps whatever value it already had.
        var userProfile = _authenticationHelper.GetCachedUserProfile();
        if (userProfile != null)
        {
            _userSettings = await _userSettingsService.GetUserSettingsByUserProfile(userProfile);
        }
    }
}
