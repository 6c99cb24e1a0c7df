/*
 * Contract for project sharing: lists shared projects by a string objectId, shares, locks and
 * unlocks using project and user-profile Guids, and lists locked statuses.
 */
using Belranor.AirSuite.Core.Projects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Projects
{
    public interface ISharedProjectRepository
    {
        Task<IList<SharedProjectResponse>> GetAsync(string objectId);

        Task ShareProjectAsync(Guid projectId, Guid userProfileId);

        Task LockProjectAsync(Guid projectId, Guid userProfileId);

        Task UnlockProjectAsync(Guid projectId, Guid userProfileId);

        Task<IList<ProjectUserStatus>> GetLockedProjectsAsync(Guid userProfileId);
    }
}
