/*
 * Region lookups, with an added query for the shared region named "User Region".
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;
using Region = Belranor.AirSuite.Core.SettingsModels.Region;

namespace Belranor.AirSuite.Repository.SettingsRepositories
{
    public class RegionRepository : LookupRepository<Region>, IRegionRepository
    {
        public RegionRepository(BelranorDataContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns null when no region has exactly that name; LocationRepository always accepts
        /// locations in a region with this name.
        /// </summary>
        public async Task<Region> GetGenericUserRegion()
            => await Entities.Where(r => r.Name.Equals("User Region")).FirstOrDefaultAsync();
    }
}
