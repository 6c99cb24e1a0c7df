/*
 * Records and reads user activity rows. New and synced activities are sent to stored procedures as
 * raw SQL, while reading uses the context's UserActivity set without tracking. AddAsync passes no
 * id or creation date, leaving those to the procedure. SyncAsync passes both, so a row keeps the
 * identity and timestamp it was given elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Repository.AuthRepositories
{
    public class UserActivityRepository : IUserActivityRepository
    {
        protected readonly DbContext Context;
        /// <summary>
        /// Taken once in the constructor from the same context that the raw commands run on.
        /// </summary>
        protected DbSet<UserActivity> Entities;

        public UserActivityRepository(BelranorDataContext context)
        {
            Context = context;
            Entities = Context.Set<UserActivity>();
        }

        /// <summary>
        /// Add a new user activity.
        /// </summary>
        public async Task AddAsync(UserActivity activity)
        {
            var userProfileId = new SqlParameter("@UserProfileId ", activity.UserProfileId);
            var userActivityTypeId = new SqlParameter("@UserActivityTypeId ", activity.UserActivityTypeId);
            var entityId = new SqlParameter("@EntityId ", activity.EntityId);
            var isOnline = new SqlParameter("@IsOnline ", activity.IsOnline);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[AddUserActivity] @UserProfileId, @UserActivityTypeId, @EntityId, @IsOnline",
                userProfileId, userActivityTypeId, entityId, isOnline);
        }

        public async Task<IList<UserActivity>> GetAfterDateAsync(DateTime thresholdDate)
        {
            // The comparison is strictly later than the threshold, so an activity created exactly
            // at thresholdDate is left out.
            return await Entities.AsNoTracking().Where(x => x.DateCreated > thresholdDate).ToListAsync();
        }

        public async Task SyncAsync(UserActivity model)
        {
            // Every value of the model is forwarded, including Id and DateCreated, so the
            // procedure receives the row exactly as it was recorded.
            var id = new SqlParameter("@id", model.Id);
            var userProfileId = new SqlParameter("@UserProfileId ", model.UserProfileId);
            var userActivityTypeId = new SqlParameter("@UserActivityTypeId ", model.UserActivityTypeId);
            var entityId = new SqlParameter("@EntityId ", model.EntityId);
            var isOnline = new SqlParameter("@IsOnline ", model.IsOnline);
            var dateCreated = new SqlParameter("@dateCreated", model.DateCreated);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SyncUserActivity] @id, @UserProfileId, @UserActivityTypeId, @EntityId, @IsOnline, @dateCreated",
                id, userProfileId, userActivityTypeId, entityId, isOnline, dateCreated);
        }
    }
}
