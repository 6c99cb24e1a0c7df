/*
 * Forwards user settings work to the unit of work's user settings repository: a lookup by user
 * profile, plus saves of the log air path and the view air path strings.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Service.Services.SettingsServices
{
    public class UserSettingsService : IUserSettingsService
    {
        private readonly IUnitOfWork _unitOfWork;

        public UserSettingsService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public Task Delete(UserSettings entity)
        {
            throw new NotImplementedException();
        }

        public Task<UserSettings> Get(object id)
        {
            throw new NotImplementedException();
        }

        public Task<IEnumerable<UserSettings>> GetAll()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Nothing is cached here; each call queries the repository with the given profile.
        /// </summary>
        public async Task<UserSettings> GetUserSettingsByUserProfile(UserProfile userProfile)
        {
            return await _unitOfWork.UserSettings.GetUserSettingsByUserProfile(userProfile);
        }

        /// <summary>
        /// No Complete call follows, so whether and when the change is committed rests with the
        /// repository method.
        /// </summary>
        public async Task SaveLogAirPathAsync(string logAirPath)
        {
            await _unitOfWork.UserSettings.SaveLogAirPathAsync(logAirPath);
        }

        /// <summary>
        /// Follows the same path as SaveLogAirPathAsync, for the view air path.
        /// </summary>
        public async Task SaveViewAirPathAsync(string viewAirPath)
        {
            await _unitOfWork.UserSettings.SaveViewAirPathAsync(viewAirPath);
        }

        public void InsertRange(IEnumerable<UserSettings> entity)
        {
            throw new NotImplementedException();
        }

        public async Task<Guid> Save(UserSettings settings)
        {
            throw new NotImplementedException();
        }
    }
}
