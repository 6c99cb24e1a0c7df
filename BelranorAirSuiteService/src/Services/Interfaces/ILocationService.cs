/*
 * Extends the entity service for Location with an asynchronous lookup of the locations for one
 * region.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SettingsModels;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface ILocationService : IEntityService<Location>
    {
        Task<IEnumerable<Location>> GetLocationsForCurrentRegionAsync(Region region);
    }
}
