/*
 * Loads, creates and updates user profiles and their settings through the unit of work. A lookup
 * by email that finds nothing creates a profile with default settings, so GetUserProfileByEmail
 * returns a saved profile for any email. Both save paths go through the private SaveAsync.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.AuthServices
{
	public class UserProfileService : IUserProfileService
	{
		private readonly IUnitOfWork _unitOfWork;

		public UserProfileService(
			IUnitOfWork unitOfWork)
		{
			_unitOfWork = unitOfWork;
		}

		public async Task<UserProfile> GetUserProfileByEmail(string email)
		{
			// Try and load, if not create it
			var userProfile = await _unitOfWork.UserProfiles.GetByEmailAsync(email);

			if (userProfile == null)
			{
				// Defaults are fetched only when a new profile has to be created.
				var defaultSettings = await GetDefaultUserSettings();

				return await SaveAsync(new UserProfile
				{
					Email = email
				}, defaultSettings);
			}

			return userProfile;
		}

		public async Task<UserProfile> UpdateAsync(UserProfile userProfile)
		{
			await _unitOfWork.UserProfiles.UpdateAsync(userProfile);

			await _unitOfWork.UserSettings.UpdateAsync(userProfile.Settings);

			// The settings update copies only their own columns; the unit settings, keyed by the
			// profile's Id as in SaveAsync, are written here.
			userProfile.Settings.UserUnitSettings.Id = userProfile.Id;
			await _unitOfWork.UserSettings.SaveUserUnitSettingsAsync(userProfile.Settings.UserUnitSettings);

			return userProfile;
		}

		public async Task<UserProfile> SaveAsync(UserProfile userProfile)
		{
			var defaultSettings = await GetDefaultUserSettings();
			return await SaveAsync(userProfile, defaultSettings);
		}

		private async Task<UserProfile> SaveAsync(UserProfile userProfile, UserSettings settings)
		{
			// This overwrites whatever settings the caller put on the profile; the public
			// SaveAsync always passes fresh defaults.
			userProfile.Settings = settings;

			await _unitOfWork.UserProfiles.SyncAsync(userProfile);
			await _unitOfWork.UserSettings.SaveDefaultSettingsAsync(userProfile.Id);

			// Unit settings are keyed by the profile's Id, which is read after the profile sync
			// and the default settings save.
			userProfile.Settings.UserUnitSettings.Id = userProfile.Id;
			await _unitOfWork.UserSettings.SaveUserUnitSettingsAsync(userProfile.Settings.UserUnitSettings);

			return userProfile;
		}

		private async Task<UserSettings> GetDefaultUserSettings()
		{
			// First throws InvalidOperationException if no region is named exactly "North
			// America"; the unit ids below are fixed defaults.
			var region = (await _unitOfWork.Regions.GetAllAsync()).First(r => r.Name == "North America");
			return new UserSettings
			{
				RegionId = region.Id,
				UserUnitSettings = new UserUnitSettings
				{
					DistanceUnitId = 1,
					FlowUnitId = 3,
					PowerUnitId = 9,
					TemperatureUnitId = 11,
					VolumeUnitId = 13,
					PressureUnitId = 17
				}
			};
		}
	}
}
