/*
 * Contract for Site storage: lookups by project, region, and city and location strings, two
 * parameterless site lists, date queries, and sync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface ISiteRepository : IRepository<Site>
    {
        Task<Site> GetSiteForProject(Guid projectId);

        Task<IEnumerable<Site>> GetSitesByRegion(Guid regionId);

        Task<Site> GetSiteByLocationAsync(string city, string location);

        /// <summary>
        /// Despite the names, neither this method nor the next takes a region argument.
        /// </summary>
        Task<IList<Site>> GetBelranorAddedSitesByRegionAsync();

        Task<IList<Site>> GetUserAddedSitesByRegionAsync();

        Task<IList<Site>> GetAfterDateAsync(DateTime siteDate);

        Task SyncAsync(Site site);
    }
}
