/*
 * Adds one operation to the shared base repository: removing all histogram bars of a project with
 * a single raw SQL delete. It bypasses change tracking, so bars already loaded in the context stay
 * as they were.
 */
using System;
using System.Data.SqlClient;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Repository.AuditRepositories
{
    public class HistogramBarRepository : BaseRepository<HistogramBar>, IHistogramBarRepository
    {
        public HistogramBarRepository(BelranorDataContext context) : base(context)
        {
        }

        public async Task DeleteByProjectIdAsync(Guid projectId)
        {
            await Context.Database.ExecuteSqlCommandAsync("delete from dbo.HistogramBar where ProjectId = @ProjectId",
                new SqlParameter("@ProjectId", projectId));
        }
    }
}
