/*
 * Extends the generic UserSettings entity service with an async lookup of the settings for a given
 * UserProfile and two async saves, each storing one path string.
 */
#region Usings

using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.SettingsModels;

#endregion

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IUserSettingsService : IEntityService<UserSettings>
    {
        Task<UserSettings> GetUserSettingsByUserProfile(UserProfile userProfile);
        Task SaveLogAirPathAsync(string logAirPath);
        Task SaveViewAirPathAsync(string viewAirPath);
    }
}
