/*
 * Stores and reads records that link copied projects to their shares. Reads and inserts go through
 * the tracked SharedProjectMappings set, while deletion runs direct SQL.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Projects
{
    public class SharedProjectMappingRepository : ISharedProjectMappingRepository
    {
        private readonly BelranorDataContext _context;

        public SharedProjectMappingRepository(BelranorDataContext context)
        {
            _context = context;
        }

        public virtual async Task<IList<SharedProjectMapping>> GetAsync()
        {
            return await _context.SharedProjectMappings.ToListAsync();
        }

        public virtual async Task InsertAsync(SharedProjectMapping mapping)
        {
            _context.SharedProjectMappings.Add(mapping);
            // The insert is saved at once, so any other pending changes on the shared context are
            // saved along with it.
            await _context.SaveChangesAsync();
        }

        public async Task DeleteAsync(Guid projectId)
        {
            var idParameter = new System.Data.SqlClient.SqlParameter("@id", projectId);
            // Removes every mapping whose CopiedProjectId matches. It bypasses the context, so
            // mapping entities already loaded are not updated.
            await _context.Database.ExecuteSqlCommandAsync("delete from SharedProjectMapping where CopiedProjectId = @id", idParameter);
        }
    }
}
