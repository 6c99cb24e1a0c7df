/*
 * Manages Location records through the unit of work: reads, deletes, bulk inserts, and a Save that
 * attaches a region before inserting. Writes call Complete to persist, while reads go straight to
 * the repository. Save files a location that has no region under the generic user region.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Service.Services.SettingsServices
{
    public class LocationService : ILocationService
    {
        private readonly IUnitOfWork _unitOfWork;

        public LocationService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task Delete(Location entity)
        {
            // The delete is only staged on the repository; Complete is what persists it.
            _unitOfWork.Locations.Delete(entity);
            await _unitOfWork.Complete();
        }

        public async Task<Location> Get(object id)
        {
            return await _unitOfWork.Locations.GetAsync(id);
        }

        public async Task<IEnumerable<Location>> GetAll()
        {
            return await _unitOfWork.Locations.GetAll();
        }

        public async Task<IEnumerable<Location>> GetLocationsForCurrentRegionAsync(Region region)
        {
            return await _unitOfWork.Locations.GetLocationsForCurrentRegion(region);
        }

        public void InsertRange(IEnumerable<Location> entityList)
        {
            if (entityList == null)
            {
                throw new ArgumentNullException(nameof(entityList));
            }

            _unitOfWork.Locations.InsertRange(entityList);
            // Complete is waited on here, so the call returns only after the save finishes and
            // its errors reach the caller.
            Task.Run(() => _unitOfWork.Complete()).GetAwaiter().GetResult();
        }

        public async Task<Guid> Save(Location location)
        {
            // A missing Region object or a zero RegionId sends the location to the generic user
            // region, even if the other is set; for example, Region set with RegionId 0 takes this
            // branch.
            if (location.Region == null || location.RegionId == 0)
            {
                // user entered location
                var region = await _unitOfWork.Regions.GetGenericUserRegion();
                location.RegionId = region.Id;
                location.Region = region;
            }
            else
            {
                // standard location within a region
                var region = await _unitOfWork.Regions.GetAsync(location.Region.Id);
                // Region is replaced by the stored entity fetched by Region.Id, so Region.Id
                // decides the region here and RegionId is left as it was.
                location.Region = region;
            }

            // Only a new location, one with an empty Guid, is inserted and saved; for an existing
            // Id the region resolution above stays on the object and nothing is written.
            if (location.Id == Guid.Empty)
            {
                _unitOfWork.Locations.Insert(location);
                await _unitOfWork.Complete();
            }

            // For a new location the Id returned is whatever the location holds after Insert and
            // Complete.
            return location.Id;
        }
    }
}
