/*
 * Reads and writes the library's sites through the inherited Context and Entities. Queries pick
 * sites by project, region, city and location name, BelranorAdded flag or modification date.
 * Update copies an edited site onto the tracked one without saving, and handles its location key
 * specially. SyncAsync and SaveAsync bypass change tracking and pass the scalar fields to stored
 * procedures. SyncAsync also sends the creation and modification dates, while SaveAsync sends
 * neither and takes the site's Id from the procedure's result.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.LibraryRepositories
{
    public class SiteRepository : BaseRepository<Site>, ISiteRepository
    {
        public SiteRepository(BelranorDataContext context)
            : base(context)
        {
        }

        /// <summary>
        /// The library site whose city is the city of the project's audit site (the audit site
        /// shares the project's key), or null when the project has none.
        /// </summary>
        public async Task<Site> GetSiteForProject(Guid projectId)
        {
            // The second query runs only when the first one finds an audit site. If several
            // library sites share that city, the one the database returns first is used.
            var auditSite = await Context.Set<AuditSite>().FirstOrDefaultAsync(x => x.Id == projectId);
            return auditSite == null ? null : await Entities.FirstOrDefaultAsync(x => x.City == auditSite.City);
        }

        public async Task<IEnumerable<Site>> GetSitesByRegion(Guid regionId)
        {
            // Filters through the Location navigation, so only sites whose location carries the
            // given RegionId are returned. The list may be empty.
            return await Entities.Where(site => site.Location.RegionId.Equals(regionId)).ToListAsync();
        }

        /// <summary>
        /// Overwrites the tracked site's values with the incoming ones but does not call
        /// SaveChanges, so the edits take effect only when the context is saved.
        /// </summary>
        public override async Task Update(Site entity)
        {
            var proxyObject =
                await Entities.Where(u => u.Id.Equals(entity.Id)).FirstOrDefaultAsync();

            // Captured before SetValues, because SetValues overwrites LocationId along with the
            // other scalar values.
            var originalLocationId = proxyObject.LocationId;

            Context.Entry(proxyObject).CurrentValues.SetValues(entity);

            // An empty incoming LocationId is treated as no change, so the original key is
            // restored. For example, an original L1 with an incoming Guid.Empty ends as L1.
            if (entity.LocationId == Guid.Empty)
            {
                proxyObject.LocationId = originalLocationId;
            }
            else if (entity.LocationId != originalLocationId)
            {
                // For a different key, the loaded Location navigation is cleared before the new id
                // is set, so the navigation no longer refers to the old location. For example, an
                // original L1 with an incoming L2 ends with LocationId L2 and no loaded Location.
                // An unchanged non-empty key needs nothing more, since SetValues already wrote it.
                proxyObject.Location = null;
                proxyObject.LocationId = entity.LocationId;

            }

        }

        public async Task<Site> GetSiteByLocationAsync(string city, string location)
        {
            // Both the city and the location name must match; returns the first matching site or
            // null.
            var site = await Entities.FirstOrDefaultAsync(x => x.City == city && x.Location.Name == location);
            return site;

        }

        /// <summary>
        /// Despite the name, there is no region filter. This returns every site whose BelranorAdded
        /// flag is set.
        /// </summary>
        public async Task<IList<Site>> GetBelranorAddedSitesByRegionAsync()
        {
            return await Entities.Where(x => x.BelranorAdded).ToListAsync();

        }

        /// <summary>
        /// There is no region filter here either. It returns every site whose BelranorAdded flag is
        /// clear, the complement of GetBelranorAddedSitesByRegionAsync.
        /// </summary>
        public async Task<IList<Site>> GetUserAddedSitesByRegionAsync()
        {
            return await Entities.Where(x => !x.BelranorAdded).ToListAsync();
        }



        public async Task<IList<Site>> GetAfterDateAsync(DateTime thresholdDate)
        {
            // Returns only sites whose BelranorAdded flag is clear and whose DateModified is at or
            // after the threshold, inclusive. AsNoTracking returns detached instances, so editing
            // them changes nothing in this context.
            var sites = await Entities.AsNoTracking()
                .Where(x => x.DateModified >= thresholdDate && !x.BelranorAdded).ToListAsync();
            return sites;


        }

        /// <summary>
        /// Sends the site's full state, including both dates, to the SyncSite procedure and ignores
        /// any result. Nothing goes through change tracking, so tracked entities are not refreshed
        /// by this write.
        /// </summary>
        public override async Task SyncAsync(Site site)
        {
            var idParam = new System.Data.SqlClient.SqlParameter("@id", site.Id);
            // Null City and PostalCode are sent as empty strings, because ADO.NET treats a
            // parameter whose value is null as not supplied.
            var cityParam = new System.Data.SqlClient.SqlParameter("@City", site.City ?? string.Empty);
            var userProfileIdParam = new System.Data.SqlClient.SqlParameter("@UserProfileId", site.UserProfileId);
            var locationIdParam = new System.Data.SqlClient.SqlParameter("@LocationId", site.LocationId);
            var postalCodeParam = new System.Data.SqlClient.SqlParameter("@PostalCode", site.PostalCode ?? string.Empty);
            var elevationParam = new System.Data.SqlClient.SqlParameter("@Elevation", site.Elevation);
            var summerAmbientTemperatureParam = new System.Data.SqlClient.SqlParameter("@SummerAmbientTemperature", site.SummerAmbientTemperature);
            var winterAmbientTemperatureParam = new System.Data.SqlClient.SqlParameter("@WinterAmbientTemperature", site.WinterAmbientTemperature);
            var averageTemperatureParam = new System.Data.SqlClient.SqlParameter("@AverageTemperature", site.AverageTemperature);
            var summerRelativeHumidityParam = new System.Data.SqlClient.SqlParameter("@SummerRelativeHumidity", site.SummerRelativeHumidity);
            var winterRelativeHumidityParam = new System.Data.SqlClient.SqlParameter("@WinterRelativeHumidity", site.WinterRelativeHumidity);
            var averageHumidityParam = new System.Data.SqlClient.SqlParameter("@AverageHumidity", site.AverageHumidity);
            var belranorAddedParam = new System.Data.SqlClient.SqlParameter("@BelranorAdded", site.BelranorAdded);
            var favoriteParam = new System.Data.SqlClient.SqlParameter("@Favorite", site.Favorite);
            var dateCreatedParam = new System.Data.SqlClient.SqlParameter("@dateCreated", site.DateCreated);
            var dateModifiedParam = new System.Data.SqlClient.SqlParameter("@dateModified", site.DateModified);
            // The command passes sixteen values positionally. Their order in the command text, not
            // the order of the C# arguments, decides which procedure argument each value fills.
            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncSite] @id, @city, @UserProfileId, @locationId, @postalCode, @elevation, @SummerAmbientTemperature, @WinterAmbientTemperature, @averageTemperature, @SummerRelativeHumidity, @WinterRelativeHumidity, @averageHumidity, @belranorAdded, @favorite, @dateCreated, @dateModified",
                idParam, cityParam, userProfileIdParam, locationIdParam, postalCodeParam, elevationParam, summerAmbientTemperatureParam, winterAmbientTemperatureParam,
                averageTemperatureParam, summerRelativeHumidityParam, winterRelativeHumidityParam, averageHumidityParam, belranorAddedParam, favoriteParam, dateCreatedParam, dateModifiedParam);

        }


        /// <summary>
        /// Sends the same fields as SyncAsync, minus the two dates, to the SaveSite procedure and
        /// reads back a single Guid.
        /// </summary>
        public override async Task SaveAsync(Site site)
        {
            var idParam = new System.Data.SqlClient.SqlParameter("@id", site.Id);
            var cityParam = new System.Data.SqlClient.SqlParameter("@City", site.City ?? string.Empty);
            var userProfileIdParam = new System.Data.SqlClient.SqlParameter("@UserProfileId", site.UserProfileId);
            var locationIdParam = new System.Data.SqlClient.SqlParameter("@LocationId", site.LocationId);
            var postalCodeParam = new System.Data.SqlClient.SqlParameter("@PostalCode", site.PostalCode ?? string.Empty);
            var elevationParam = new System.Data.SqlClient.SqlParameter("@Elevation", site.Elevation);
            var summerAmbientTemperatureParam = new System.Data.SqlClient.SqlParameter("@SummerAmbientTemperature", site.SummerAmbientTemperature);
            var winterAmbientTemperatureParam = new System.Data.SqlClient.SqlParameter("@WinterAmbientTemperature", site.WinterAmbientTemperature);
            var averageTemperatureParam = new System.Data.SqlClient.SqlParameter("@AverageTemperature", site.AverageTemperature);
            var summerRelativeHumidityParam = new System.Data.SqlClient.SqlParameter("@SummerRelativeHumidity", site.SummerRelativeHumidity);
            var winterRelativeHumidityParam = new System.Data.SqlClient.SqlParameter("@WinterRelativeHumidity", site.WinterRelativeHumidity);
            var averageHumidityParam = new System.Data.SqlClient.SqlParameter("@AverageHumidity", site.AverageHumidity);
            var belranorAddedParam = new System.Data.SqlClient.SqlParameter("@BelranorAdded", site.BelranorAdded);
            var favoriteParam = new System.Data.SqlClient.SqlParameter("@Favorite", site.Favorite);
            // The first Guid the procedure returns becomes site.Id. If it returns no row,
            // FirstOrDefaultAsync yields the default Guid and Id is set to that.
            site.Id = await Context.Database.SqlQuery<Guid>("exec dbo.[SaveSite] @id, @city, @UserProfileId, @locationId, @postalCode, @elevation, @SummerAmbientTemperature, @WinterAmbientTemperature, @averageTemperature, @SummerRelativeHumidity, @WinterRelativeHumidity, @averageHumidity, @belranorAdded, @favorite",
                idParam, cityParam, userProfileIdParam, locationIdParam, postalCodeParam, elevationParam, summerAmbientTemperatureParam, winterAmbientTemperatureParam,
                averageTemperatureParam, summerRelativeHumidityParam, winterRelativeHumidityParam, averageHumidityParam, belranorAddedParam, favoriteParam).FirstOrDefaultAsync();

        }
    }
}
