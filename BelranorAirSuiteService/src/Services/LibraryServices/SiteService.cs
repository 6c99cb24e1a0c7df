/*
 * Reads and writes sites through the unit of work and merges the library cache's built-in sites
 * with sites that users have added. Save stamps the owner from the cached user profile and a UTC
 * modification time before the repository save. Delete reads the site again by Id first.
 * City-and-location lookups go straight to the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.LibraryServices
{
    public class SiteService : ISiteService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IBelranorLibraryCache _libraryCache;
        private readonly IAuthenticationHelper _authenticationHelper;

        public SiteService(IUnitOfWork unitOfWork,
                           IBelranorLibraryCache libraryCache,
                           IAuthenticationHelper authenticationHelper,
                           IAirSuiteSyncClient client)
        {
            _unitOfWork = unitOfWork;
            _libraryCache = libraryCache;
            _authenticationHelper = authenticationHelper;
        }

        public async Task Delete(Site entity)
        {
            // Deletes the instance the unit of work returns for that Id, not the object passed in,
            // so the caller's copy only needs to carry the right Id.
            entity = await _unitOfWork.Sites.GetAsync(entity.Id);
            _unitOfWork.Sites.Delete(entity);
            await _unitOfWork.Complete();
        }

        public async Task<Site> Get(object id)
        {
            return await _unitOfWork.Sites.GetAsync(id);
        }

        public async Task<IEnumerable<Site>> GetAll()
        {
            var userSites = await _unitOfWork.Sites.GetUserAddedSitesByRegionAsync();

            // Cached library sites come first, followed by user-added sites. The cached set is
            // copied into a list before the two are joined.
            return _libraryCache.GetBelranorSites().ToList().Concat(userSites);
        }

        public async Task<IEnumerable<Site>> GetSitesByRegion(Guid regionId)
        {
            return await _unitOfWork.Sites.GetSitesByRegion(regionId);
        }

        /// <summary>
        /// The library site of the project's audit site, or none.
        /// </summary>
        public async Task<IEnumerable<Site>> GetSitesByProject(Guid projectId)
        {
            var site = await _unitOfWork.Sites.GetSiteForProject(projectId);
            return site == null ? Enumerable.Empty<Site>() : new[] { site };
        }

        public void InsertRange(IEnumerable<Site> entity)
        {
            _unitOfWork.Sites.InsertRange(entity);
        }

        public async Task<Guid> Save(Site entity)
        {
            // get user id
            var user = _authenticationHelper.GetCachedUserProfile();
            entity.UserProfileId = user.Id;

            entity.DateModified = DateTime.UtcNow;

            // The Id is read after SaveAsync returns, so any Id the repository assigns during the
            // save is the one the caller gets.
            await _unitOfWork.Sites.SaveAsync(entity);

            return entity.Id;
        }

        public async Task<Site> GetSiteByLocationAsync(string city, string location)
        {
            return await _unitOfWork.Sites.GetSiteByLocationAsync(city, location);
        }
    }
}
