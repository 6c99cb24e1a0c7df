/*
 * Stores per-user, per-entity-type sync state holding an entity modified date. Writes go through
 * the SaveUserEntitySyncState stored procedure and reads go through EF. Works on either
 * BelranorDataContext or ApiDataContext; reads use AsNoTracking, so returned rows are detached and
 * changing them saves nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.Sync;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Repository.Sync
{
    public class UserEntitySyncStateRepository : IUserEntitySyncStateRepository
    {
        protected readonly DbContext Context;
        protected DbSet<UserEntitySyncState> Entities;

        public UserEntitySyncStateRepository(BelranorDataContext context)
        {
            Context = context;
            Entities = Context.Set<UserEntitySyncState>();
        }

        public UserEntitySyncStateRepository(ApiDataContext context)
        {
            Context = context;
            Entities = Context.Set<UserEntitySyncState>();
        }

        /// <summary>
        /// Sends the profile, entity type and modified date to the procedure; whether it inserts or
        /// updates is decided there.
        /// </summary>
        public async Task SaveAsync(UserEntitySyncState model)
        {
            var profileParam = new SqlParameter("@UserProfileId ", model.UserProfileId);
            var entityParam = new SqlParameter("@EntityTypeId ", model.EntityTypeId);
            var modifiedParam = new SqlParameter("@EntityModifiedDate ", model.EntityModifiedDate);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SaveUserEntitySyncState] @UserProfileId, @EntityTypeId, @EntityModifiedDate",
                profileParam, entityParam, modifiedParam);
        }

        /// <summary>
        /// Returns an empty list when the user has no states.
        /// </summary>
        public async Task<IList<UserEntitySyncState>> GetByUserAsync(Guid userProfileId)
        {
            return await Entities
                .AsNoTracking()
                .Where(x => x.UserProfileId == userProfileId)
                .ToListAsync();
        }

        /// <summary>
        /// Returns the first state matching both the user and the entity type, or null when none
        /// exists.
        /// </summary>
        public async Task<UserEntitySyncState> GetByUserAsync(Guid userProfileId, int entityTypeId)
        {
            return await Entities
                .AsNoTracking()
                .Where(x => x.UserProfileId == userProfileId && x.EntityTypeId == entityTypeId)
                .FirstOrDefaultAsync();
        }
    }
}
