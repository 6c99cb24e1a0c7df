/*
 * Contract for UserSettings built on IChildRepository, with update, lookup from a UserProfile,
 * default creation, and separate saves for two path strings and for unit settings.
 */
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.SettingsModels;
using System;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IUserSettingsRepository : IChildRepository<UserSettings>
    {
        Task UpdateAsync(UserSettings settings);

        Task<UserSettings> GetUserSettingsByUserProfile(UserProfile userProfile);

        /// <summary>
        /// Receives only the path string, with no user or settings argument.
        /// </summary>
        Task SaveLogAirPathAsync(string logAirPath);
        Task SaveDefaultSettingsAsync(Guid userProfileId);

        Task SaveUserUnitSettingsAsync(UserUnitSettings userUnitSettings);

        Task SaveViewAirPathAsync(string viewAirPath);
    }
}
