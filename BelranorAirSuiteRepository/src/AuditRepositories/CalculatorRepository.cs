/*
 * Loads and updates calculator records, with their input and output collections, through the
 * shared data context. GetAsync reads one calculator with its inputs, outputs and site.
 * UpdateAsync reloads the stored calculator with its inputs and outputs, merges the incoming one
 * into it through SetValues, and saves once. The merge first drops stored children whose Id is
 * absent from the incoming lists, then copies scalar values, then updates or adds each incoming
 * child.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.AuditRepositories
{
    public class CalculatorRepository : BaseRepository<Calculator>, ICalculatorRepository
    {
        public CalculatorRepository(BelranorDataContext context) : base(context)
        {
        }

        /// <summary>
        /// The id is unboxed to Guid, so any other boxed type throws InvalidCastException; an
        /// unknown Guid yields null.
        /// </summary>
        public override async Task<Calculator> GetAsync(object id) =>
            await Entities.Where(x => x.Id == (Guid) id)
                                          .Include(p => p.Inputs)
                                          .Include(p => p.Outputs)
                                          .Include(p => p.Site)
                                          .FirstOrDefaultAsync();

        public override async Task UpdateAsync(Calculator entity)
        {
            var existingEntity = await Entities.Where(x => x.Id == entity.Id)
                                               .Include(p => p.Inputs)
                                               .Include(p => p.Outputs)
                                               .FirstOrDefaultAsync();


            // A missing row is reported as ArgumentNullException instead of a silent return, so
            // nothing is saved.
            if (existingEntity == null)
            {
                throw new ArgumentNullException(nameof(entity), $"No reference found for primary key of {entity.Id}.");
            }
            
            SetValues(entity, existingEntity);
            // One save commits the removals, scalar changes and added or updated children
            // together.
            await Context.SaveChangesAsync();
        }

        public void SetValues(Calculator updatedCalculator, Calculator existingCalculator)
        {
            // Removal compares only Id values, while the loops below match children by ProjectId,
            // CalculatorId and name.
            DeleteInputs(updatedCalculator, existingCalculator);
            DeleteOutputs(updatedCalculator, existingCalculator);

            // Copies scalar properties only; Inputs and Outputs are merged by hand below.
            Context.Entry(existingCalculator).CurrentValues.SetValues(updatedCalculator);

            foreach (var updatedInput in updatedCalculator.Inputs)
            {
                // An incoming input with the same project, calculator and InputName as a stored
                // one overwrites that stored input's values; otherwise it is added as new.
                var existingInput = existingCalculator.Inputs.FirstOrDefault(x => x.ProjectId == updatedInput.ProjectId
                                                                         && x.CalculatorId == updatedInput.CalculatorId
                                                                         && x.InputName == updatedInput.InputName);
                if (existingInput == null)
                {
                    existingCalculator.Inputs.Add(updatedInput);
                }
                else
                {
                    Context.Entry(existingInput).CurrentValues.SetValues(updatedInput);
                }
            }

            foreach (var updatedOutput in updatedCalculator.Outputs)
            {
                var existingOutput = existingCalculator.Outputs.FirstOrDefault(x => x.ProjectId == updatedOutput.ProjectId
                                                                         && x.CalculatorId == updatedOutput.CalculatorId
                                                                         && x.OutputName == updatedOutput.OutputName);
                if (existingOutput == null)
                {
                    existingCalculator.Outputs.Add(updatedOutput);
                }
                else
                {
                    Context.Entry(existingOutput).CurrentValues.SetValues(updatedOutput);
                }
            }
        }

        private void DeleteInputs(Calculator updatedEntity, Calculator existingEntity)
        {
            // ToList snapshots the matches, so removing from Inputs does not change the collection
            // being enumerated. With stored Ids {A,B} and incoming Ids {B,C}, only A is removed.
            foreach (var existingInput in existingEntity.Inputs.Where(x =>
                updatedEntity.Inputs.All(y => y.Id != x.Id)).ToList())
            {
                existingEntity.Inputs.Remove(existingInput);
            }
        }

        private void DeleteOutputs(Calculator updatedEntity, Calculator existingEntity)
        {
            // Same rule as DeleteInputs, applied to Outputs.
            foreach (var existingOutput in existingEntity.Outputs.Where(x =>
                updatedEntity.Outputs.All(y => y.Id != x.Id)).ToList())
            {
                existingEntity.Outputs.Remove(existingOutput);
            }
        }
    }
}
