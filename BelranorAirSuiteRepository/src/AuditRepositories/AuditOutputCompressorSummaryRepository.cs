/*
 * Stores compressor summaries keyed by CompressorId. SaveAsync either inserts a new row or copies
 * the incoming values onto the existing tracked row, and DeleteAsync removes all rows for a
 * project with one raw SQL command.
 */
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.AuditRepositories
{
    public class AuditOutputCompressorSummaryRepository : BaseRepository<AuditOutputCompressorSummary>, IAuditOutputCompressorSummaryRepository
    {
        public AuditOutputCompressorSummaryRepository(BelranorDataContext context) : base(context) { }

        public async Task SaveAsync(AuditOutputCompressorSummary entity)
        {
            if (entity is null)
            {
                throw new ArgumentNullException(nameof(entity));
            }
            // Matching is on CompressorId, not Id, so saving a known compressor overwrites its row
            // instead of adding a second one.
            var existingModel = Entities.FirstOrDefault(x => x.CompressorId == entity.CompressorId);
            if (existingModel is null)
            {
                await this.InsertAsync(entity);
            }
            else
            {
                await this.UpdateAsync(existingModel, entity);
            }
        }

        public async Task DeleteAsync(Guid projectId)
        {
            // Table and column names come from the type and property names, and the project id is
            // bound as parameter @p0 rather than placed in the SQL text.
            var deleteSql = $"delete from dbo.{nameof(AuditOutputCompressorSummary)} where {nameof(AuditOutputCompressorSummary.ProjectId)} = @p0";
            await Context.Database.ExecuteSqlCommandAsync(deleteSql, projectId);
        }

        public virtual async Task UpdateAsync(AuditOutputCompressorSummary existingEntity, AuditOutputCompressorSummary updatedEntity)
        {
            // The stored key is put on the incoming entity so SetValues copies the other columns
            // without changing the tracked row's key.
            updatedEntity.Id = existingEntity.Id;
            var entry = Context.Entry(existingEntity);
            entry.CurrentValues.SetValues(updatedEntity);
            await Context.SaveChangesAsync();
        }
    }
}
