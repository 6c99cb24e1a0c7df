/*
 * Contract for Project storage: queries by user, customer, name, date and vendor, sync and save
 * operations, and projections to headers, entity dates and a type summary.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Projects;
using Belranor.AirSuite.Core.Sync;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IProjectRepository : IRepository<Project>
    {
        Task<IList<Project>> GetByUserAsync(Guid userProfileId);

        Task SyncAsync(Project project);

        /// <summary>
        /// Identifies the user by a string objectId, the same kind of key that
        /// IUserProfileRepository.GetByObjectIdAsync takes, rather than by a profile Guid.
        /// </summary>
        Task<bool> IsProjectOwnedByUserAsync(string objectId, Guid projectId);

        Task<Project> TryGetAsync(Guid id);

        Task SaveNameAsync(Guid id, string projectName);

        Task<IList<Project>> GetAfterDateAsync(DateTime thresholdDate);

        Task<Project> GetByNameAsync(string projectName);

        Task SyncFullAsync(Project project);

        Task<IList<EntityDate>> GetProjectDatesAsync(Guid userProfileId);

        Task<IList<ProjectHeader>> GetAllHeadersAsync();

        Task SaveDataFilesAsync(Project project);

        Task<IList<Project>> GetByCustomerAsync(Guid id);
        Task<ProjectTypeSummary> GetProjectTypeSummaryAsync(Guid projectId);
        /// <summary>
        /// The caller chooses the unconstrained element type T, and the vendor is identified by an
        /// int.
        /// </summary>
        Task<IList<T>> GetByVendorAsync<T>(int distributorId);
    }
}
