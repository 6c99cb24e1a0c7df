/*
 * Reads user profiles and writes them through stored procedures instead of the context's change
 * tracking. Two constructors let the repository run on either BelranorDataContext or
 * ApiDataContext. SaveAsync and SyncAsync first clamp both dates, swap null strings for empty ones
 * and pass every field as a parameter. SaveAsync then takes back the id the procedure returns,
 * while SyncAsync sends the caller's Id. UpdateAsync is the tracked path, copying values onto an
 * already loaded profile.
 */
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.AuthRepositories
{
    public class UserProfileRepository : BaseRepository<UserProfile>, IUserProfileRepository
    {
        public UserProfileRepository(BelranorDataContext context) : base(context)
        {
        }

        public UserProfileRepository(ApiDataContext context) : base(context)
        {
        }

        public async Task<UserProfile> GetByEmailAsync(string email)
        {
            // The result is untracked, with Settings loaded in the same query. It is null when no
            // profile has that email.
            return await Entities.AsNoTracking().Include(a => a.Settings).FirstOrDefaultAsync(x => x.Email == email);
        }

        public async Task<UserProfile> GetByObjectIdAsync(string objectId)
        {
            // Unlike GetByEmailAsync, this result is tracked, so it can be passed to UpdateAsync
            // as existingProfile.
            return await Entities.FirstOrDefaultAsync(x => x.ObjectId == objectId.ToString());
        }

        public override async Task SaveAsync(UserProfile entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // SQL Server datetime holds nothing before the year 1753, so earlier values are raised
            // to the floor in the code instead of failing conversion. For example, an unset
            // DateTime.MinValue becomes the floor value, while any later date passes through
            // unchanged. The entity itself is modified.
            entity.DateCreated = entity.DateCreated.Year < 1753 ? new DateTime(1753, 1, 1) : entity.DateCreated;
            entity.DateModified = entity.DateModified.Year < 1753 ? new DateTime(1753, 1, 1) : entity.DateModified;

            // ADO.NET treats a parameter whose value is null as not supplied, so null strings are
            // replaced with empty ones. Email, RegionId, IsAuthorized, the dates and
            // IsAccountDisabled are passed without that replacement.
            var objectId = new SqlParameter("@ObjectId", entity?.ObjectId ?? string.Empty);
            var email = new SqlParameter("@Email", entity.Email);
            var companyName = new SqlParameter("@CompanyName", entity?.CompanyName ?? string.Empty);
            var distributorId = new SqlParameter("@DistributorId", entity?.DistributorId ?? string.Empty);
            var firstName = new SqlParameter("@FirstName", entity?.FirstName ?? string.Empty);
            var lastName = new SqlParameter("@LastName", entity?.LastName ?? string.Empty);
            var address = new SqlParameter("@Address", entity?.Address ?? string.Empty);
            var city = new SqlParameter("@City", entity?.City ?? string.Empty);
            var postalCode = new SqlParameter("@PostalCode", entity?.PostalCode ?? string.Empty);
            var phoneNumber = new SqlParameter("@PhoneNumber", entity?.PhoneNumber ?? string.Empty);
            var isAuthorized = new SqlParameter("@IsAuthorized", entity.IsAuthorized);
            var regionId = new SqlParameter("@RegionId", entity.RegionId);
            var dateCreated = new SqlParameter("@DateCreated", entity.DateCreated);
            var location = new SqlParameter("@Location", entity?.Location ?? string.Empty);
            var dateModified = new SqlParameter("@DateModified", entity.DateModified);
            var isAccountDisabled = new SqlParameter("@IsAccountDisabled", entity.IsAccountDisabled);

            // The procedure's first result column is read as a Guid and written back to entity.Id.
            // After saving, the caller's object therefore carries the id the database assigned or
            // matched.
            entity.Id = await Context.Database.SqlQuery<Guid>(
                "exec dbo.[SaveUserProfile] @ObjectId, @Email, @CompanyName, @DistributorId, @FirstName, @LastName, " +
                "@Address, @City, @PostalCode, @PhoneNumber, @IsAuthorized, @RegionId, @DateCreated, @Location, @DateModified, @IsAccountDisabled",
                objectId, email, companyName, distributorId, firstName, lastName, address, city, postalCode,
                phoneNumber, isAuthorized, regionId, dateCreated, location, dateModified, isAccountDisabled).FirstOrDefaultAsync();
        }

        public override async Task SyncAsync(UserProfile entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            entity.DateCreated = entity.DateCreated.Year < 1753 ? new DateTime(1753, 1, 1) : entity.DateCreated;
            entity.DateModified = entity.DateModified.Year < 1753 ? new DateTime(1753, 1, 1) : entity.DateModified;

            // Unlike SaveAsync, the caller's Id is sent to the procedure and nothing is read back.
            // ObjectId also gets no empty-string replacement here.
            var id = new SqlParameter("@Id", entity.Id);
            var objectId = new SqlParameter("@ObjectId", entity.ObjectId);
            var email = new SqlParameter("@Email", entity.Email);
            var companyName = new SqlParameter("@CompanyName", entity?.CompanyName ?? string.Empty);
            var distributorId = new SqlParameter("@DistributorId", entity?.DistributorId ?? string.Empty);
            var firstName = new SqlParameter("@FirstName", entity?.FirstName ?? string.Empty);
            var lastName = new SqlParameter("@LastName", entity?.LastName ?? string.Empty);
            var address = new SqlParameter("@Address", entity?.Address ?? string.Empty);
            var city = new SqlParameter("@City", entity?.City ?? string.Empty);
            var postalCode = new SqlParameter("@PostalCode", entity?.PostalCode ?? string.Empty);
            var phoneNumber = new SqlParameter("@PhoneNumber", entity?.PhoneNumber ?? string.Empty);
            var isAuthorized = new SqlParameter("@IsAuthorized", entity.IsAuthorized);
            var regionId = new SqlParameter("@RegionId", entity.RegionId);
            var dateCreated = new SqlParameter("@DateCreated", entity.DateCreated);
            var location = new SqlParameter("@Location", entity?.Location ?? string.Empty);
            var dateModified = new SqlParameter("@DateModified", entity.DateModified);
            var isAccountDisabled = new SqlParameter("@IsAccountDisabled", entity.IsAccountDisabled);

            await Context.Database.ExecuteSqlCommandAsync(
                "exec dbo.[SyncUserProfile] @Id, @ObjectId, @Email, @CompanyName, @DistributorId, @FirstName, @LastName, @Address, @City, @PostalCode, @PhoneNumber, @IsAuthorized, @RegionId, @DateCreated, @Location, @DateModified, @IsAccountDisabled",
                id, objectId, email, companyName, distributorId, firstName, lastName, address, city, postalCode,
                phoneNumber, isAuthorized, regionId, dateCreated, location, dateModified, isAccountDisabled);
        }

        public async Task UpdateAsync(UserProfile existingProfile, UserProfile entity)
        {
            // Id, RegionId and IsAuthorized are copied from the stored profile onto the incoming
            // one before SetValues. Those three keep their stored values whatever the caller sent.
            // The incoming object is changed as a side effect.
            entity.Id = existingProfile.Id;
            entity.RegionId = existingProfile.RegionId;
            entity.IsAuthorized = existingProfile.IsAuthorized;

            // existingProfile must be tracked by this context, as GetByObjectIdAsync returns it.
            // SaveChangesAsync also writes any other pending changes in the shared context.
            Context.Entry(existingProfile).CurrentValues.SetValues(entity);
            await Context.SaveChangesAsync();
        }
    }
}
