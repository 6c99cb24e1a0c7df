/*
 * Declares asynchronous region lookups: all regions, one region by integer id, and the region the
 * user entered.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SettingsModels;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IRegionService
    {
        Task<IEnumerable<Region>> GetAllAsync();

        Task<Region> Get(int id);

        Task <Region> GetUserEnteredRegion();
    }
}
