/*
 * Standalone contract for per-user project status: shared projects by user, statuses by project,
 * and a save for one ProjectUserStatus.
 */
using Belranor.AirSuite.Core.Projects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Projects
{
    public interface IProjectUserStatusRepository
    {
        Task<IList<SharedProject>> GetSharedProjectsAsync(Guid userProfileId);

        Task<IList<ProjectUserStatus>> GetSharedProjectsByProjectIdAsync(Guid projectId);

        Task SaveStatusAsync(ProjectUserStatus status);
    }
}
