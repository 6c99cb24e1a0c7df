/*
 * Keeps the current user's settings and an admin-mode flag in memory, taking the settings from the
 * authentication helper's profile or from a caller. Each time settings arrive, SetUnits resolves
 * the stored unit ids into Unit objects from the unit cache, so the unit services can read
 * UserUnitSettings.DistanceUnit and the others directly. GetUserSettings returns null until
 * LoadAsync or SetUserSettings has run.
 */
using System.Threading.Tasks;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Core.SettingsModels;

namespace Belranor.AirSuite.Service.Services.SettingsServices
{
    public class UserSettingsCache : IUserSettingsCache
    {
        private readonly IAuthenticationHelper _authHelper;
        private readonly IUnitCache _unitCache;

        private UserSettings _userSettings;
        /// <summary>
        /// This flag changes only through SetAdminMode, starts as false, and is not taken from the
        /// user profile.
        /// </summary>
        private bool _isAdminModeEnabled;

        public UserSettingsCache(IAuthenticationHelper authHelper, IUnitCache unitCache)
        {
            _authHelper = authHelper;
            _unitCache = unitCache;
        }

        public void SetUserSettings(UserSettings userSettings)
        {
            // The settings must be assigned before SetUnits because SetUnits writes into this
            // object; a null argument makes SetUnits throw.
            _userSettings = userSettings;
            SetUnits();
        }

        public void SetAdminMode(bool isAdminModeEnabled)
        {
            _isAdminModeEnabled = isAdminModeEnabled;
        }

        public bool GetAdminMode()
        {
            return _isAdminModeEnabled;
        }

        public async Task LoadAsync()
        {
            // A cached profile is used when there is one; the profile is loaded only when the
            // cache is empty.
            var profile = _authHelper.GetCachedUserProfile() ?? await _authHelper.LoadUserProfileAsync();
            _userSettings = profile.Settings;
            SetUnits();
        }

        /// <summary>
        /// Changes the held settings object in place, so any caller sharing the same UserSettings
        /// instance sees the resolved units.
        /// </summary>
        private void SetUnits()
        {
            _userSettings.UserUnitSettings.DistanceUnit =
                _unitCache.GetUnitById(_userSettings.UserUnitSettings.DistanceUnitId);
            _userSettings.UserUnitSettings.FlowUnit =
                _unitCache.GetUnitById(_userSettings.UserUnitSettings.FlowUnitId);
            _userSettings.UserUnitSettings.PowerUnit =
                _unitCache.GetUnitById(_userSettings.UserUnitSettings.PowerUnitId);
            _userSettings.UserUnitSettings.TemperatureUnit =
                _unitCache.GetUnitById(_userSettings.UserUnitSettings.TemperatureUnitId);
            _userSettings.UserUnitSettings.VolumeUnit =
                _unitCache.GetUnitById(_userSettings.UserUnitSettings.VolumeUnitId);
            _userSettings.UserUnitSettings.PressureUnit =
                _unitCache.GetUnitById(_userSettings.UserUnitSettings.PressureUnitId);
        }

        public UserSettings GetUserSettings()
        {
            return _userSettings;
        }
    }
}
