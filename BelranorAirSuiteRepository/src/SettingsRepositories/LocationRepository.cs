/*
 * Location repository built on BaseRepository. It adds queries for a set of locations and for a
 * region's locations, plus get-or-create by name or by Id, where creation is done by stored
 * procedures instead of EF inserts.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.SettingsRepositories
{
    public class LocationRepository : BaseRepository<Location>, ILocationRepository
    {
        public LocationRepository(BelranorDataContext context) : base(context)
        {
        }

        /// <summary>
        /// Contains becomes an IN list in SQL; an empty locationIds yields an empty result, and a
        /// null one throws.
        /// </summary>
        public async Task<IEnumerable<Location>> GetLocationSet(IEnumerable<Guid> locationIds)
        {
            if (locationIds == null)
            {
                throw new ArgumentNullException("locationIds");
            }

            return await Entities.Where(l => locationIds.Contains(l.Id)).ToListAsync();
        }

        public async Task<IEnumerable<Location>> GetLocationsForCurrentRegion(Region region)
        {
            if (region == null)
            {
                throw new ArgumentNullException("region");
            }

            // Locations in regions named "User Region" or "All" are always included alongside the
            // given region's own; for example, region "East" matches all three names. Results are
            // sorted by location name.
            var acceptableNames = new string[] { "User Region", "All", region.Name };
            return await Entities.Where(l => acceptableNames.Contains(l.Region.Name)).OrderBy(l => l.Name).ToListAsync();
        }

        /// <summary>
        /// The name match is exact. When no location has the name, AddLocation runs and First takes
        /// the Guid it returns, throwing if it returns no rows.
        /// </summary>
        public async Task<Guid> GetExistingOrAddAsync(string locationName)
        {
            var isHere = await Entities.FirstOrDefaultAsync(x => x.Name == locationName);
            if (isHere != null)
            {
                return isHere.Id;
            }

            var nameParam = new SqlParameter("@name ", locationName);

            return Context.Database.SqlQuery<Guid>("exec dbo.[AddLocation] @name", nameParam).First();
        }

        /// <summary>
        /// SaveLocationPlaceholder runs only when no location has this Id; nothing is returned
        /// either way.
        /// </summary>
        public async Task GetExistingOrAddPlaceholderAsync(Guid locationId)
        {
            if (await Entities.FirstOrDefaultAsync(x => x.Id == locationId) != null)
            {
                return;
            }

            var idParam = new SqlParameter("@Id", locationId);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SaveLocationPlaceholder] @Id", idParam);
        }
    }
}
