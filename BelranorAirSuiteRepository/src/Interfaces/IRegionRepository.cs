/*
 * Lookup contract for Region that adds one parameterless query returning a single Region.
 */
using Belranor.AirSuite.Core.SettingsModels;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IRegionRepository : ILookupRepository<Region>
    {
        Task<Region> GetGenericUserRegion();
    }
}
