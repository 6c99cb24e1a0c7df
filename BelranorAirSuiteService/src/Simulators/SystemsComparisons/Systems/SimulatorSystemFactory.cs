/*
 * Copies an existing simulator system under a new name and index. The copy is always unlocked and
 * switched on.
 */
using System;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <inheritdoc />
    public class SimulatorSystemFactory : ISimulatorSystemFactory
    {

        /// <inheritdoc />
        public SimulatorSystem CopySystem(ISimulatorSystem sourceSystem, string name, int index)
        {
            // A locked audit source gets "Machine Order" sequencing, while any other source keeps
            // its own mode. Utility, site, shift set, compressors and EEMs are each copied through
            // their own `Copy` methods, and each compressor keeps its name.
            return new SimulatorSystem
            {
                Index = index,
                Name = name,
                Description = sourceSystem.Description,
                SequencingMode = sourceSystem.IsLockedAuditSystem ? "Machine Order" : sourceSystem.SequencingMode,
                SystemVolume = sourceSystem.SystemVolume,
                Utility = sourceSystem.Utility.Copy(),
                Site = sourceSystem.Site.Copy(),
                ShiftSet = sourceSystem.ShiftSet.Copy(),
                Compressors = sourceSystem.Compressors.Select(x => x.Copy(x.Name)).ToList(),
                EemCalculations = sourceSystem.EemCalculations.Select(x => x.Copy()).ToList(),
                IsLockedAuditSystem = false,
                IsOn = true
            };
        }
    }
}
