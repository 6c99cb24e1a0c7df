/*
 * Caches a user's email and the profile last loaded for it. SetEmail must come before
 * LoadUserProfileAsync, which otherwise returns null and leaves the cached profile untouched.
 * GetCachedUserProfile returns whatever the last load stored, or null before any load.
 */
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.AuthServices
{
	public class AuthenticationHelper : IAuthenticationHelper
	{
		private readonly IUserProfileService _userProfileService;

		private string _email;
		private UserProfile _userProfile;

		public AuthenticationHelper(
			IUserProfileService userProfileService)
		{
			_userProfileService = userProfileService;
		}

		public void SetEmail(string email)
		{
			_email = email;
		}

		public string GetCachedEmail()
		{
			return _email;
		}

		public async Task<UserProfile> LoadUserProfileAsync()
		{
			if (_email == null)
			{
				return null;
			}

			_userProfile = await _userProfileService.GetUserProfileByEmail(_email);

			return _userProfile;
		}

		public UserProfile GetCachedUserProfile()
		{
			return _userProfile;
		}
	}
}
