/*
 * Reads and writes per-user project status rows through one shared data context, using raw SQL,
 * LINQ and a stored procedure. Both reads exclude rows whose StatusId is 6. The write goes through
 * dbo.SaveProjectUserStatus, not through tracked entities.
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
    public class ProjectUserStatusRepository : IProjectUserStatusRepository
    {
        private readonly BelranorDataContext _context;

        public ProjectUserStatusRepository(BelranorDataContext context)
        {
            _context = context;
        }

        public async Task<IList<SharedProject>> GetSharedProjectsAsync(Guid userProfileId)
        {
            var param = new SqlParameter("@id", userProfileId);

            // Columns are aliased to match SharedProject property names, because SqlQuery maps
            // results by name. CopiedProjectId is always returned as null here, and rows with
            // StatusId 6 are dropped.
            const string sql = @"select ProjectId, p.Name as ProjectName, CONCAT(up.FirstName, ' ', up.LastName) as SharedWithUserName, ps.StatusName, pus.StatusDate, null as CopiedProjectId from dbo.Project p join dbo.[ProjectUserStatus] pus on p.Id = pus.ProjectId join dbo.UserProfile up on up.Id = pus.UserId join dbo.ProjectStatus ps on pus.StatusId = ps.Id where UserProfileId = @id and pus.StatusId != 6";

            return await _context.Database.SqlQuery<SharedProject>(sql, param).ToListAsync();
        }

        public async Task<IList<ProjectUserStatus>> GetSharedProjectsByProjectIdAsync(Guid projectId)
        {
            return await _context
                .ProjectUserStatus
                .Where(x => x.ProjectId == projectId && x.StatusId != 6)
                .ToListAsync();
        }

        public async Task SaveStatusAsync(ProjectUserStatus status)
        {
            var userParameter = new SqlParameter("@UserId", status.UserId);
            var projectIdParameter = new SqlParameter("@ProjectId", status.ProjectId);
            var statusIdParameter = new SqlParameter("@StatusId", status.StatusId);

            // The procedure takes its arguments by position, in project, user, status order. The
            // call bypasses change tracking, so no SaveChanges is needed.
            await _context.Database.ExecuteSqlCommandAsync("exec dbo.SaveProjectUserStatus @projectId, @userId, @statusId", projectIdParameter, userParameter, statusIdParameter);
        }
    }
}
