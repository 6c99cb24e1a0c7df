/*
 * Pairs an async load with synchronous getters and setters for the current UserSettings and for a
 * boolean admin-mode flag.
 */
#region Usings

using System.Threading.Tasks;
using Belranor.AirSuite.Core.SettingsModels;

#endregion

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IUserSettingsCache
    {
        Task LoadAsync();
        UserSettings GetUserSettings();
        void SetUserSettings(UserSettings userSettings);
        void SetAdminMode(bool isAdminModeEnabled);
        bool GetAdminMode();
    }
}
