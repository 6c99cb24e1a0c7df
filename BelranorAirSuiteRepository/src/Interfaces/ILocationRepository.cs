/*
 * Contract for Location storage that adds a lookup by Region, a lookup by a set of ids, and a
 * lookup by name that yields a Guid.
 */
using Belranor.AirSuite.Core.SettingsModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface ILocationRepository : IRepository<Location>
    {
        Task<IEnumerable<Location>> GetLocationsForCurrentRegion(Region region);
        Task<IEnumerable<Location>> GetLocationSet(IEnumerable<System.Guid> locationIds);

        /// <summary>
        /// Returns only the Guid, not the Location itself.
        /// </summary>
        Task<System.Guid> GetExistingOrAddAsync(string locationName);
    }
}
