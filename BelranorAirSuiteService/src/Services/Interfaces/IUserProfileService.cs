/*
 * Declares async UserProfile operations: fetch by email, update and save, each returning a profile
 * wrapped in a task.
 */
#region Usings

using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;

#endregion

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IUserProfileService
    {
        Task<UserProfile> GetUserProfileByEmail(string name);
        Task<UserProfile> UpdateAsync(UserProfile userProfile);
        Task<UserProfile> SaveAsync(UserProfile userProfile);
    }
}
