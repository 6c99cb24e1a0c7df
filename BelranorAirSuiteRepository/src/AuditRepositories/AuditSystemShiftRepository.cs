/*
 * Reads and saves audit system shift rows, where a row is found by its project id plus its Index
 * rather than by its own Id. Saving looks for a row with that pair. If none exists it inserts the
 * entity; otherwise it copies the new values onto the tracked existing row, keeping that row's Id.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Repository.AuditRepositories
{
    public class AuditSystemShiftRepository : BaseRepository<AuditSystemShift>, IAuditSystemShiftRepository
    {
        public AuditSystemShiftRepository(BelranorDataContext context) : base(context)
        {
        }

        public async Task<IList<AuditSystemShift>> GetAsyncByProjectId(Guid projectId)
        {
            return await ((BelranorDataContext)Context).AuditSystemShifts.AsNoTracking().Where(x => x.ProjectId == projectId).ToListAsync();
        }

        public override async Task SaveAsync(AuditSystemShift entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // Determine if we are inserting or updating
            var existing = Entities.FirstOrDefault(x => x.ProjectId == entity.ProjectId && x.Index == entity.Index);

            // If no model exists with the given id, insert a new record
            if (existing == null)
            {
                await InsertAsync(entity);
            }

            // Otherwise, update the existing record
            else
            {
                await UpdateAsync(existing, entity);
            }
        }

        public virtual async Task UpdateAsync(AuditSystemShift existingEntity, AuditSystemShift updatedEntity)
        {
            // The stored Id is copied onto the incoming entity first so that SetValues leaves the
            // tracked entity's key unchanged; EF refuses to modify a key property.
            updatedEntity.Id = existingEntity.Id;
            // SetValues copies scalar properties by name onto the tracked entity and marks the
            // changed ones Modified. SaveChangesAsync then writes them, along with any other
            // pending changes in the context.
            Context.Entry(existingEntity).CurrentValues.SetValues(updatedEntity);
            await Context.SaveChangesAsync();
        }

        /// <summary>
        /// Disposes the context passed to the constructor, which UnitOfWork shares with all its
        /// other repositories.
        /// </summary>
        public void Dispose()
        {
            Context.Dispose();
        }
    }
}
