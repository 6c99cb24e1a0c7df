/*
 * Saves a per-compressor result summary, matching an existing row by compressor and basic
 * comparison rather than by its own Id. When a match is found its scalar values are overwritten in
 * place; otherwise the base insert is used.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.SimulatorRepositories
{
    public class BasicSimOutputCompressorRepository : BaseRepository<BasicComparisonOutputCompressorSummary>, IBasicSimOutputCompressorRepository
    {
        public BasicSimOutputCompressorRepository(BelranorDataContext context) : base(context)
        {
        }


        public override async Task SaveAsync(BasicComparisonOutputCompressorSummary entity)
        {
            if (entity == null)
                throw new ArgumentNullException(nameof(entity));

            var existingEntity = Entities.FirstOrDefault(x => x.CompressorId == entity.CompressorId && x.BasicComparisonId == entity.BasicComparisonId);

            //Insert if the entity doesn't exist
            if (existingEntity == null)
                await InsertAsync(entity);
            else
                await UpdateAsync(existingEntity, entity);
        }

        public virtual async Task UpdateAsync(BasicComparisonOutputCompressorSummary existingEntity, BasicComparisonOutputCompressorSummary updatedEntity)
        {
            // Copying the tracked row's Id first keeps SetValues from trying to change its key, so
            // only the other scalar properties are overwritten before the save.
            updatedEntity.Id = existingEntity.Id;
            //Updates the parent
            Context.Entry(existingEntity).CurrentValues.SetValues(updatedEntity);
            await Context.SaveChangesAsync();
        }
    }
}
