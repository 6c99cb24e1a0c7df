/*
 * Extends the entity service for Project with a Refresh, an asynchronous save returning a Project,
 * a name-only save by id, a full sync, a data file save, and the customer's project names.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IProjectService : IEntityService<Project>
    {
        void Refresh();

        Task<Project> SaveAsync(Project entity);

        Task SaveProjectNameAsync(Guid id, string projectName);

        Task FullSyncAsync(Project project);

        Task SaveDataFilesAsync(Project project);

        Task<IList<string>> GetCustomerProjectNamesAsync();
    }
}
