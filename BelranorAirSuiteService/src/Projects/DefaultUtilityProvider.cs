/*
 * Produces a default utility from the signed-in user's settings, copying its name and rates into a
 * new Utility.
 */
using System.Threading.Tasks;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Projects
{
    public class DefaultUtilityProvider : IDefaultUtilityProvider
    {
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly IUserSettingsService _userSettingsService;

        public DefaultUtilityProvider(IAuthenticationHelper authenticationHelper, IUserSettingsService userSettingsService)
        {
            _authenticationHelper = authenticationHelper;
            _userSettingsService = userSettingsService;
        }

        private async Task<UserSettings> GetUserSettingsAsync()
        {
            var userProfile = _authenticationHelper.GetCachedUserProfile();

            // No cached profile yields null settings without calling the settings service.
            if (userProfile == null)
            {
                return null;
            }

            return await _userSettingsService.GetUserSettingsByUserProfile(userProfile);
        }

        public async Task<IUtility> GetDefaultUtilityAsync()
        {
            var userSettings = await GetUserSettingsAsync();

            var utility = userSettings?.DefaultUtility;

            // Missing settings or no default utility give an empty name, with both rates set to
            // DefaultDecimal.UnsetValue.
            if (utility == null)
                return new Utility {Name = string.Empty, BaseRate = DefaultDecimal.UnsetValue, DemandRate = DefaultDecimal.UnsetValue};

            // Copies the fields, so changes the caller makes to the result do not reach the
            // settings object.
            return new Utility
            {
                Name = utility.Name,
                BaseRate = utility.BaseRate,
                DemandRate = utility.DemandRate
            };
        }
    }
}
