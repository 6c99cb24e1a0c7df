/*
 * Declares setting and reading a cached email, an asynchronous user profile load, and a getter for
 * the cached profile.
 */
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IAuthenticationHelper
    {
        void SetEmail(string email);

        string GetCachedEmail();

        Task<UserProfile> LoadUserProfileAsync(); 

        UserProfile GetCachedUserProfile();
    }
}
