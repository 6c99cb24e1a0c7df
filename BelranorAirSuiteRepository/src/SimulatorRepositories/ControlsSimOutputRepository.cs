/*
 * Saves the output summary of a controls comparison. An existing row with the same Id is updated
 * in place; otherwise InsertAsync deletes every output the parent SimulatorControlComparison holds
 * and adds the new summary as its only output.
 */
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.SimulatorRepositories
{
    public class ControlsSimOutputRepository : BaseRepository<ControlComparisonOutputSummary>, IControlsSimOutputRepository
    {
        public ControlsSimOutputRepository(BelranorDataContext context) : base(context)
        {
        }

        public override async Task SaveAsync(ControlComparisonOutputSummary entity)
        {
            if (entity == null)
                throw new ArgumentNullException(nameof(entity));

            var existingEntity = Entities.FirstOrDefault(x => x.Id == entity.Id);

            //Insert if the entity doesn't exist
            if (existingEntity == null)
                await InsertAsync(entity);
            else
                await UpdateAsync(existingEntity, entity);
        }

        public override async Task InsertAsync(ControlComparisonOutputSummary entity)
        {
            // When no comparison matches SimulatorControlsComparisonId, the summary is not stored
            // and no error is raised.
            var controlComparison = await Context.Set<SimulatorControlComparison>().FirstOrDefaultAsync(c => c.Id == entity.SimulatorControlsComparisonId);

            if (controlComparison != null)
            {

                // delete existing points
                controlComparison.Outputs.ToList().ForEach(o =>
                {
                    Entities.Remove(o);
                    // Each removed output is also marked Deleted on the context, and the deletions
                    // are saved before the new summary is added.
                    Context.Entry(o).State = EntityState.Deleted;
                });
                await Context.SaveChangesAsync();

                //add new
                controlComparison.Outputs.Clear();
                controlComparison.Outputs.Add(entity);


                await Context.SaveChangesAsync();
            }
        }

        public virtual async Task UpdateAsync(ControlComparisonOutputSummary existingEntity, ControlComparisonOutputSummary updatedEntity)
        {
            // The new values take the existing row's Id so SetValues leaves the key unchanged;
            // scalar properties are copied, navigation collections are not.
            updatedEntity.Id = existingEntity.Id;
            //Updates the parent
            Context.Entry(existingEntity).CurrentValues.SetValues(updatedEntity);
            await Context.SaveChangesAsync();
        }
    }
}
