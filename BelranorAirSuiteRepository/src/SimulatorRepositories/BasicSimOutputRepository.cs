/*
 * Saves the overall output summary of a basic comparison. SaveAsync updates the row with the same
 * Id if one exists; otherwise InsertAsync swaps out whatever outputs the parent comparison holds
 * for the new one, leaving that comparison with a single summary.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.SimulatorRepositories
{
    public class BasicSimOutputRepository : BaseRepository<BasicComparisonOutputSummary>, IBasicSimOutputComparisonRepository
    {
        public BasicSimOutputRepository(BelranorDataContext context) : base(context)
        {

        }

        public override async Task SaveAsync(BasicComparisonOutputSummary entity)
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

        public override async Task InsertAsync(BasicComparisonOutputSummary entity)
        {

            // If no comparison has the entity's SimulatorBasicComparisonId, nothing is saved and
            // no error is raised.
            var basicComparison = await Context.Set<SimulatorBasicComparison>().FirstOrDefaultAsync(c => c.Id == entity.SimulatorBasicComparisonId);

            if (basicComparison != null)
            {

                // delete existing points
                basicComparison.Outputs.ToList().ForEach(o =>
                {
                    Entities.Remove(o);
                });
                // The deletions are committed before the new summary is attached, so the old rows
                // are gone before the insert is saved.
                await Context.SaveChangesAsync();

                //add new
                basicComparison.Outputs.Clear();
                basicComparison.Outputs.Add(entity);

                await Context.SaveChangesAsync();
            }

        }

        public virtual async Task UpdateAsync(BasicComparisonOutputSummary existingEntity, BasicComparisonOutputSummary updatedEntity)
        {
            updatedEntity.Id = existingEntity.Id;
            //Updates the parent
            Context.Entry(existingEntity).CurrentValues.SetValues(updatedEntity);
            await Context.SaveChangesAsync();
        }

    }
}
