/*
 * Stores and reads one block of system output data per project, entirely through raw SQL rather
 * than an entity set. Saving hands the project id and data to a stored procedure. Reading maps the
 * first matching row onto the model, or returns null when the project has none.
 */
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Repository.AuditRepositories
{
    public class AuditOutputSystemDataRepository : IAuditOutputSystemDataRepository
    {
        protected readonly BelranorDataContext Context;

        public AuditOutputSystemDataRepository(BelranorDataContext context)
        {
            Context = context;
        }

        public async Task SaveAsync(AuditOutputSystemData entity)
        {
            var projectId = new SqlParameter("@ProjectId ", entity.ProjectId);
            var systemData = new SqlParameter("@SystemData ", entity.SystemData);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SaveAuditOutputSystemData] @ProjectId, @SystemData",
                projectId, systemData);
        }

        public async Task<AuditOutputSystemData> GetAsync(Guid projectId)
        {
            // SqlQuery fills AuditOutputSystemData by matching column names to property names, so
            // the table's columns and the model's properties must line up. With no ORDER BY, which
            // row comes back when several share a project id is not fixed.
            return await Context.Database.SqlQuery<AuditOutputSystemData>("Select top 1 * from dbo.AuditOutputSystemData where ProjectId = @ProjectId",
                new SqlParameter("@ProjectId", projectId)).FirstOrDefaultAsync();
        }
    }
}
