/*
 * Gives read-only access to regions by passing each call to the unit of work's region repository
 * without caching.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Service.Services.SettingsServices
{
    public class RegionService : IRegionService
    {
        private readonly IUnitOfWork _unitOfWork;

        public RegionService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task<IEnumerable<Region>> GetAllAsync()
        {
            return await _unitOfWork.Regions.GetAllAsync();
        }

        public async Task<Region> Get(int id)
        {
            return await _unitOfWork.Regions.GetAsync(id);
        }

        /// <summary>
        /// This is the same region that LocationService.Save assigns to locations saved without a
        /// region.
        /// </summary>
        public async Task<Region> GetUserEnteredRegion()
        {
            return await _unitOfWork.Regions.GetGenericUserRegion();
        }
    }
}
