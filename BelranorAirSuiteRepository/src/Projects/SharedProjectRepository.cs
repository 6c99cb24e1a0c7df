/*
 * Shares, lists, locks and unlocks projects for user profiles, mostly by calling stored procedures
 * through the shared context's Database. Locking writes a status row with StatusId 5 via
 * dbo.SaveProjectUserStatus. GetLockedProjectsAsync reads those rows back through LINQ, and
 * unlocking calls dbo.DeleteProjectUserStatus for the same project and user.
 */
using Belranor.AirSuite.Core.Projects;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Projects
{
    public class SharedProjectRepository : ISharedProjectRepository
    {
        private readonly BelranorDataContext _context;

        public SharedProjectRepository(BelranorDataContext context)
        {
            _context = context;
        }

        public virtual async Task<IList<SharedProjectResponse>> GetAsync(string objectId)
        {
            var param = new SqlParameter("@objectId ", objectId);

            // Result columns of dbo.GetSharedProjects map to SharedProjectResponse properties by
            // name.
            return await _context.Database.SqlQuery<SharedProjectResponse>("exec dbo.[GetSharedProjects] @objectId", param).ToListAsync();
        }

        public async Task ShareProjectAsync(Guid projectId, Guid userId)
        {
            var userProfileParameter = new SqlParameter("@userProfileId", userId);
            var projectParameter = new SqlParameter("@projectId", projectId);
            // Arguments are passed by position, user profile first and then project.
            await _context.Database.ExecuteSqlCommandAsync("exec dbo.[ShareProject] @userProfileId, @projectId", userProfileParameter, projectParameter);
        }

        public async Task LockProjectAsync(Guid projectId, Guid userProfileId)
        {
            // A lock is a status write with the value 5, the same value GetLockedProjectsAsync
            // filters on.
            await SaveProjectUserStatusAsync(projectId, userProfileId, 5);
        }

        public async Task<IList<ProjectUserStatus>> GetLockedProjectsAsync(Guid userProfileId)
        {
            // Returns only this user's rows with StatusId 5, or an empty list when there are none.
            return await _context.ProjectUserStatus.Where(x => x.UserId == userProfileId && x.StatusId == 5).ToListAsync();
        }

        public async Task UnlockProjectAsync(Guid projectId, Guid userProfileId)
        {
            var userProfileParameter = new SqlParameter("@userProfileId", userProfileId);
            var projectParameter = new SqlParameter("@projectId", projectId);
            // Passes the project before the user profile, the reverse of the order used in
            // ShareProjectAsync.
            await _context.Database.ExecuteSqlCommandAsync("exec dbo.[DeleteProjectUserStatus] @projectId, @userProfileId", projectParameter, userProfileParameter);
        }

        private async Task SaveProjectUserStatusAsync(Guid projectId, Guid userProfileId, int statusId)
        {
            var userProfileParameter = new SqlParameter("@userProfileId", userProfileId);
            var projectParameter = new SqlParameter("@projectId", projectId);
            var statusParameter = new SqlParameter("@statusId", statusId);
            // Calls the same procedure as ProjectUserStatusRepository.SaveStatusAsync, with
            // arguments in project, user, status order.
            await _context.Database.ExecuteSqlCommandAsync("exec dbo.[SaveProjectUserStatus] @projectId, @userProfileId, @statusId", projectParameter, userProfileParameter, statusParameter);
        }
    }
}
