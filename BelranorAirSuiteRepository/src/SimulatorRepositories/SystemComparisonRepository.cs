/*
 * Merges an edited system comparison into the tracked one. SetValues copies the comparison's
 * scalar values, then walks its systems: unknown systems are added, known ones are overwritten
 * together with their Utility and Site.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Simulators.SystemComparisons;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.SimulatorRepositories
{
    public class SystemComparisonRepository : ChildRepository<SimulatorSystemComparison>, ISystemComparisonRepository
    {
        public SystemComparisonRepository(BelranorDataContext context) : base(context)
        {
        }

        public override void SetValues(SimulatorSystemComparison updatedEntity, SimulatorSystemComparison existingEntity)
        {
            Context.Entry(existingEntity).CurrentValues.SetValues(updatedEntity);
            SaveSystems(updatedEntity, existingEntity);
        }

        private void SaveSystems(SimulatorSystemComparison updatedEntity, SimulatorSystemComparison existingEntity)
        {
            // Systems present only in the existing comparison are left untouched, since the loop
            // visits only the updated list.
            foreach (var updated in updatedEntity.Systems.ToList())
            {
                var existing = existingEntity.Systems.FirstOrDefault(x => x.Id == updated.Id);

                // An empty Guid marks a system not yet stored, so it is added without matching.
                if (updated.Id == Guid.Empty || existing == null)
                {
                    existingEntity.Systems.Add(updated);
                }
                else
                {
                    Context.Entry(existing).CurrentValues.SetValues(updated);
                    SaveSystem(updated, existing);
                }                
            }
        }

        private void SaveSystem(ISimulatorSystem updatedEntity, ISimulatorSystem existingEntity)
        {
            Context.Entry(existingEntity).CurrentValues.SetValues(updatedEntity);

            // Utility and Site are navigation properties that SetValues skips, so each is copied
            // separately after taking the tracked row's Id; both must be non-null on both systems.
            updatedEntity.Utility.Id = existingEntity.Utility.Id;
            Context.Entry(existingEntity.Utility).CurrentValues.SetValues(updatedEntity.Utility);

            updatedEntity.Site.Id = existingEntity.Site.Id;
            Context.Entry(existingEntity.Site).CurrentValues.SetValues(updatedEntity.Site);
        }
    }
}
