/*
 * Standalone contract for SharedProjectMapping: an unfiltered list, a single insert, and a delete
 * by project id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Repository.Projects
{
    public interface ISharedProjectMappingRepository
    {
        Task<IList<SharedProjectMapping>> GetAsync();

        Task InsertAsync(SharedProjectMapping mapping);

        Task DeleteAsync(Guid projectId);
    }
}
