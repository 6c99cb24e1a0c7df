/*
 * Fills four child view models with utilities, unit settings, the user profile, the email and the
 * compressor loaded percent when LoadedCommand runs, and then works out admin rights from the
 * user's roles. SaveCommand builds a new UserSettings from the values loaded earlier and from the
 * current child view model values, caches it, and sends it to the profile service inside the user
 * profile. LoadedCommand must have finished before SaveCommand runs, because saving copies fields
 * from the settings that loading read. Admin mode can only be on for users holding a role with
 * RoleId 1, and every real change to it is written straight to the settings cache.
 */
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.App.Settings.Controls;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.Settings
{
    public class SettingsViewModel : ViewModelBase
    {
        private readonly IUserSettingsCache _userSettingsCache;
        /// <summary>
        /// Null until LoadedCommand reads it from the cache, and SaveCommand dereferences it, so
        /// saving before loading throws NullReferenceException.
        /// </summary>
        private UserSettings _userSettings;
        private readonly IUtilityService _utilityService;
        private readonly IUserProfileService _userProfileService;
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly IAirSuiteClient _airSuiteClient;

        public SettingsViewModel(
            IUserSettingsCache userSettingsCache,
            IUtilityService utilityService,
            IUserProfileService userProfileService,
            IAuthenticationHelper authenticationHelper,
            IAirSuiteClient airSuiteClient)
        {
            _userSettingsCache = userSettingsCache;
            _utilityService = utilityService;
            _userProfileService = userProfileService;
            _authenticationHelper = authenticationHelper;
            _airSuiteClient = airSuiteClient;

            // The child view models come from the service locator rather than the constructor, so
            // they are whatever the container hands out for each type.
            UnitsViewModel = ServiceLocator.Current.GetInstance<UnitsViewModel>();
            UserProfileViewModel = ServiceLocator.Current.GetInstance<UserProfileViewModel>();
            EmailViewModel = ServiceLocator.Current.GetInstance<EmailViewModel>();
            CompressorLoadedPercentViewModel = ServiceLocator.Current.GetInstance<CompressorLoadedPercentViewModel>();
            // Four-part Major.Minor.Build.Revision string of the executing assembly.
            Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        #region Properties
        public string Version { get; }
        public EmailViewModel EmailViewModel { get; set; }
        public UserProfileViewModel UserProfileViewModel { get; set; }
        public UnitsViewModel UnitsViewModel { get; set; }
        public CompressorLoadedPercentViewModel CompressorLoadedPercentViewModel { get; set; }
        #endregion

        #region Loaded Command
        private RelayCommand _loadedCommand;
        /// <summary>
        /// The command is created on first access and cached. Its async lambda runs as an Action,
        /// so whoever executes it does not await the loading steps.
        /// </summary>
        public RelayCommand LoadedCommand => _loadedCommand ?? (_loadedCommand = new RelayCommand(async () =>
            {
                var utilities = await _utilityService.GetAll();

                UnitsViewModel.SetUtilities(utilities);

                _userSettings = _userSettingsCache.GetUserSettings();

                UnitsViewModel.LoadUnits();

                var account = await _authenticationHelper.LoadUserProfileAsync();

                await UserProfileViewModel.GetLocationsAsync(_userSettings);

                UserProfileViewModel.SetUserProfile(account);

                EmailViewModel.Email = account.Email;

                // The UnsetValue sentinel means no percent was ever stored, and 80 is used
                // instead. A stored 65 stays 65, and an unset value becomes 80.
                decimal loadedPercent = _userSettings.LoadedPercent == DefaultDecimal.UnsetValue ? 80m : _userSettings.LoadedPercent;
                CompressorLoadedPercentViewModel.PopulateLoadedPercent(loadedPercent);

                // Roles are loaded last, after the profile and settings awaits have completed.
                await LoadRolesAsync();
            }));

        private async Task LoadRolesAsync()
        {
            var roles = await _airSuiteClient.GetUserRolesAsync();

            // Any role with RoleId 1 makes the user an admin. An empty role list gives false.
            IsAdmin = roles.Any(x => x.RoleId == 1);

            if (IsAdmin)
            {
                // The stored admin mode is restored only for admins. Assigning through the
                // property setter writes it back to the cache only if it differs from the current
                // value.
                IsAdminModeEnabled = _userSettingsCache.GetAdminMode();
            }
            else
            {
                // Non-admins are forced off. If the flag was true before, the setter also stores
                // false in the cache.
                IsAdminModeEnabled = false;
            }
        }
        #endregion

        private bool _isAdmin;
        public bool IsAdmin
        {
            get => _isAdmin;
            set => Set(ref _isAdmin, value);
        }

        private bool _isAdminModeEnabled;
        public bool IsAdminModeEnabled
        {
            get => _isAdminModeEnabled;
            set
            {
                // Set returns true only when the value actually changed, so assigning the same
                // value does not touch the cache.
                if (Set(ref _isAdminModeEnabled, value))
                {
                    SetAdminMode();
                }
            }
        }

        private void SetAdminMode()
        {
            _userSettingsCache.SetAdminMode(IsAdminModeEnabled);
        }

        #region Save Command

        private RelayCommand _saveCommand;
        public RelayCommand SaveCommand => _saveCommand ?? (_saveCommand = new RelayCommand(async () =>
        {
            // A fresh object is built instead of changing the cached one. Its UserUnitSettings
            // starts empty and is filled by SetUnitSettings below. A null SelectedDefaultUtility
            // throws here.
            var userSettings = new UserSettings
            {
                Id = _userSettings.Id,
                RegionId = _userSettings.RegionId,
                UserUnitSettings = new UserUnitSettings(),
                LoadedPercent = CompressorLoadedPercentViewModel.LoadedPercent,
                DefaultUtilityId = UnitsViewModel.SelectedDefaultUtility.Id,
                LogAirPath = _userSettings.LogAirPath,
                ViewAirPath = _userSettings.ViewAirPath
            };

            UnitsViewModel.SetUnitSettings(userSettings);
            userSettings.UserRegion = _userSettings.UserRegion;

            //Cache the unit settings
            _userSettingsCache.SetUserSettings(userSettings);
            
            //Save the user profile with its settings
            var userProfile = UserProfileViewModel.GetUserProfile();
            // The profile carries the same settings instance that was just cached, so the cache
            // and the profile service receive identical values.
            userProfile.Settings = userSettings;
            await _userProfileService.UpdateAsync(userProfile);
            
        }));
        #endregion

        #region Cancel Command
        private RelayCommand _cancelCommand;
        public RelayCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(() =>
        {
            // Only unit changes are reverted. The profile, email and loaded percent view models
            // keep their edited values.
            UnitsViewModel.CancelChanges();
        }));
        #endregion
    }
}
