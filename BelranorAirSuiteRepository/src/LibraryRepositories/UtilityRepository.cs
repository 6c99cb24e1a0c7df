/*
 * Maintains the library's utilities through the inherited Context and Entities. Update copies an
 * edited utility onto the tracked one, then reconciles its Locations collection by Id so it
 * matches the incoming list, without saving. The reads return either the Belranor-added utilities
 * or, detached, the other utilities changed since a date. SyncAsync pushes one utility's state,
 * including its first location's Id, to a stored procedure outside change tracking.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.LibraryRepositories
{
    public class UtilityRepository : BaseRepository<Utility>, IUtilityRepository
    {
        public UtilityRepository(BelranorDataContext context) : base(context)
        {
        }

        public override async Task Update(Utility entity)
        {
            // Locations is eagerly loaded so that the loops below compare against the stored
            // collection.
            var proxyObject =
                await Entities.Where(u => u.Id.Equals(entity.Id)).Include(u => u.Locations).FirstOrDefaultAsync();

            // SetValues copies scalar properties only, so the Locations collection is left
            // untouched here and is handled by the two loops below.
            Context.Entry(proxyObject).CurrentValues.SetValues(entity);

            //need to remove missing/delete locations
            foreach (var proxyLocation in proxyObject.Locations.ToList())
            {
                // The loop iterates over a ToList copy because removing from the collection while
                // enumerating it directly would throw. A stored location whose Id is absent from
                // the incoming list is dropped.
                if (!entity.Locations.Any(l => l.Id.Equals(proxyLocation.Id)))
                {
                    proxyObject.Locations.Remove(proxyLocation);
                }
            }

            //need to add new locations
            foreach (var location in entity.Locations.Where(l => !proxyObject.Locations.Any(proxyLocation => proxyLocation.Id.Equals(l.Id))))
            {
                // Incoming locations whose Id is not already present are added. For example,
                // stored {A, B} and incoming {B, C} remove A, add C and end as {B, C}. Locations
                // present in both keep the stored instance.
                proxyObject.Locations.Add(location);

            }
            
        }

        public async Task<IList<Utility>> GetBelranorAddedAsync()
        {
            // Returns every utility whose BelranorAdded flag is set, tracked by the context.
            return await Entities.Where(x => x.BelranorAdded).ToListAsync();

        }

        public async Task<IList<Utility>> GetAfterDateAsync(DateTime thresholdDate)
        {
            // Returns utilities whose BelranorAdded flag is clear and whose DateModified is at or
            // after the threshold, inclusive. AsNoTracking returns detached instances.
            var utilities = await Entities.AsNoTracking()
                .Where(x => x.DateModified >= thresholdDate && !x.BelranorAdded).ToListAsync();
            return utilities;

        }

        /// <summary>
        /// Sends the utility's fields to the SyncUtility procedure and ignores any result,
        /// bypassing change tracking.
        /// </summary>
        public override async Task SyncAsync(Utility utility)
        {
            var idParam = new System.Data.SqlClient.SqlParameter("@id", utility.Id);
            var userProfileIdParam = new System.Data.SqlClient.SqlParameter("@UserProfileId", utility.UserProfileId);
            // Only the first location's Id is sent, so Locations must hold at least one entry;
            // First throws InvalidOperationException on an empty collection.
            var locationIdParam = new System.Data.SqlClient.SqlParameter("@LocationId", utility.Locations.First().Id);
            var nameParam = new System.Data.SqlClient.SqlParameter("@Name", utility.Name);
            var cityParam = new System.Data.SqlClient.SqlParameter("@City", utility.City);
            var baseRateParam = new System.Data.SqlClient.SqlParameter("@BaseRate", utility.BaseRate);
            var demandRateParam = new System.Data.SqlClient.SqlParameter("@DemandRate", utility.DemandRate);
            // Null contact fields are sent as empty strings, since a parameter whose value is null
            // is treated as not supplied.
            var contactNameParam = new System.Data.SqlClient.SqlParameter("@ContactName", utility.ContactName ?? string.Empty);
            var contactEmailParam = new System.Data.SqlClient.SqlParameter("@ContactEmail", utility.ContactEmail ?? string.Empty);
            var contactAddressParam = new System.Data.SqlClient.SqlParameter("@ContactAddress", utility.ContactAddress ?? string.Empty);
            var contactZipParam = new System.Data.SqlClient.SqlParameter("@ContactZip", utility.ContactZip ?? string.Empty);
            var contactPhoneParam = new System.Data.SqlClient.SqlParameter("@ContactPhone", utility.ContactPhone ?? string.Empty);
            var contactWebsiteParam = new System.Data.SqlClient.SqlParameter("@ContactWebsite", utility.ContactWebsite ?? string.Empty);
            var belranorAddedParam = new System.Data.SqlClient.SqlParameter("@BelranorAdded", utility.BelranorAdded);
            var favoriteParam = new System.Data.SqlClient.SqlParameter("@Favorite", utility.Favorite);
            var dateCreatedParam = new System.Data.SqlClient.SqlParameter("@dateCreated", utility.DateCreated);
            var dateModifiedParam = new System.Data.SqlClient.SqlParameter("@dateModified", utility.DateModified);
            // The procedure receives seventeen values in the order they are written in the command
            // text.
            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncUtility] @id, @UserProfileId, @locationId, @name,@city,@baseRate,@demandRate,@contactName,@contactEmail,@contactAddress,@contactZip,@contactPhone,@contactWebsite,@belranorAdded,@favorite,@dateCreated,@dateModified",
                idParam, userProfileIdParam, locationIdParam, nameParam,cityParam,baseRateParam,demandRateParam,contactNameParam,contactEmailParam,contactAddressParam,contactZipParam,
                contactPhoneParam,contactWebsiteParam,belranorAddedParam,favoriteParam,dateCreatedParam,dateModifiedParam);

        }
    }
}
