/*
 * Reads and writes library utilities through the unit of work and keeps the library utility cache
 * in step with the database. Save and Delete commit with Complete and then reload the whole cache.
 * Save also stamps the cached signed-in user's profile Id, so a profile must have been loaded
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Utilities;

namespace Belranor.AirSuite.Service.Services.LibraryServices
{
    public class UtilityService : IUtilityService
    {
        private readonly IUnitOfWork _unitOfWork;

        private readonly ILibraryUtilityCache _libraryUtilityCache;
        private readonly IAuthenticationHelper _authenticationHelper;

        public UtilityService(
            IUnitOfWork unitOfWork,
            ILibraryUtilityCache libraryUtilityCache,
            IAuthenticationHelper authenticationHelper,
            IAirSuiteSyncClient client)
        {
            _unitOfWork = unitOfWork;
            _libraryUtilityCache = libraryUtilityCache;
            _authenticationHelper = authenticationHelper;
        }

        public async Task Delete(Utility entity)
        {
            // This deletes the instance the repository returns for that Id, not the one passed in.
            entity = await _unitOfWork.Utilities.GetAsync(entity.Id);

            _unitOfWork.Utilities.Delete(entity);
            await _unitOfWork.Complete();

            await _libraryUtilityCache.LoadAsync();
        }

        public async Task<Utility> Get(object id)
        {
            return await _unitOfWork.Utilities.GetAsync(id);
        }

        public async Task<IEnumerable<Utility>> GetAll()
        {
            return await _unitOfWork.Utilities.GetAll();
        }

        public async Task<Guid> Save(Utility entity)
        {
            // This throws NullReferenceException if no profile has been cached.
            entity.UserProfileId = _authenticationHelper.GetCachedUserProfile().Id;
            entity.DateModified = DateTime.UtcNow;

            // Locations sent by the caller are swapped for those the repository returns for the
            // same ids.
            var locationSet = await _unitOfWork.Locations
                .GetLocationSet(entity.Locations.Select(l => l.Id));

            entity.Locations.Clear();
            locationSet.ToList().ForEach(l => entity.Locations.Add(l));

            // An empty Id marks a new utility, which gets a fresh Guid and is inserted; any other
            // Id is updated.
            if (entity.Id == Guid.Empty)
            {
                entity.Id = Guid.NewGuid();
                _unitOfWork.Utilities.Insert(entity);
            }
            else
            {
                await _unitOfWork.Utilities.Update(entity);
            }

            await _unitOfWork.Complete();

            await _libraryUtilityCache.LoadAsync();

            return entity.Id;
        }

        /// <summary>
        /// Waits for Complete before returning, so a failure in Complete reaches the caller;
        /// the null check throws before any work is done.
        /// </summary>
        public void InsertRange(IEnumerable<Utility> entityList)
        {
            if (entityList == null)
            {
                throw new ArgumentNullException(nameof(entityList));
            }

            // Unlike Save and Delete, this sets no UserProfileId or date and does not reload the
            // cache.
            _unitOfWork.Utilities.InsertRange(entityList);
            Task.Run(() => _unitOfWork.Complete()).GetAwaiter().GetResult();
        }
    }
}
