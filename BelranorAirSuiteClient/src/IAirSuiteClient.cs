/*
 * Contract for the typed AirSuite API calls. In AirSuiteClient, reads that return lists give an
 * empty list on most error statuses, single reads give null, and writes return null, false or
 * nothing on failure.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.DashboardModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Projects;
using Belranor.AirSuite.Core.Sync;
using Belranor.AirSuite.Core.Users;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Client
{
    public interface IAirSuiteClient
    {
        /// <summary>
        /// In AirSuiteClient, this returns null for any status other than success, 500 or 404, and
        /// it is neither retried nor token-refreshed.
        /// </summary>
        Task<UserProfileResponse> GetAirSuiteUser();
        Task<IList<UserRole>> GetUserRolesAsync();
        /// <summary>
        /// Yields the server's copy of the profile, or null on a non-success status.
        /// </summary>
        Task<UserProfile> AddAirSuiteUserAsync(UserProfile userProfile);
        Task<IList<AirSuiteVersion>> GetAirSuiteVersion();
        Task AddCustomerAsync(Customer customer);
        Task<IList<UserEntitySyncState>> GetUserEntitySyncStatesAsync();
        Task AddUserActivitiesAsync(IList<UserActivity> activities);
        Task AddUtilityAsync(Utility utility);
        Task AddSiteAsync(Site site);
        Task AddCompressorAsync(Compressor model);
        Task<IList<EntityDate>> GetProjectDatesAsync();
        Task<IList<SharedProjectResponse>> GetSharedProjectsAsync();
        Task<ExistingUser> GetExistingUserAsync(string emailAddress);
        /// <summary>
        /// True only for a success status. The response body is ignored.
        /// </summary>
        Task<bool> AddSharedProjectAsync(SharedProjectPost sharedProject);
        Task<IList<Compressor>> GetBelranorAddedCompressorsAsync(DateTime localUpdateDate);
        Task<Customer> GetCustomerAsync(Guid customerId);
        /// <summary>
        /// Returns the argument itself on success, not a server copy.
        /// </summary>
        Task<ProjectUserStatusResponse> SaveProjectUserStatusesAsync(ProjectUserStatusResponse projectUserStatus);
        /// <summary>
        /// Sends a PUT keyed by project.Id.
        /// </summary>
        Task<Project> SaveProjectAsync(Project project);
        Task<Compressor> SaveBelranorAddedCompressorsAsync(Compressor compressor);
        Task<IList<ProjectHeader>> GetProjectHeadersAsync();
        Task<Project> GetProjectAsync(Guid projectId);
        Task<IList<ProjectUserStatusResponse>> GetProjectUserStatusesAsync();
    }
}
