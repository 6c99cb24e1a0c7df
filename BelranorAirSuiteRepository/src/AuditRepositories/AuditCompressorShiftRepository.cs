/*
 * Reads and bulk-deletes audit compressor shift rows for one project on top of the shared base
 * repository. Reads use the typed context's set without change tracking. The delete runs as raw
 * SQL, so entities already loaded into the context are not updated by it.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Repository.AuditRepositories
{
    public class AuditCompressorShiftRepository : BaseRepository<AuditCompressorShift>, IAuditCompressorShiftRepository
    {
        public AuditCompressorShiftRepository(BelranorDataContext context) : base(context)
        {
        }

        public async Task<IList<AuditCompressorShift>> GetAsyncByProjectId(Guid projectId)
        {
            return await ((BelranorDataContext)Context).AuditCompressorShifts.AsNoTracking().Where(x => x.ProjectId == projectId).ToListAsync();
        }

        public async Task DeleteAsync(Guid projectId)
        {
            // Removes every row with this project id in one statement; a project with no rows
            // simply affects nothing.
            await Context.Database.ExecuteSqlCommandAsync("delete from dbo.AuditCompressorShift where ProjectId = @ProjectId",
                new SqlParameter("@ProjectId", projectId));
        }
    }
}
