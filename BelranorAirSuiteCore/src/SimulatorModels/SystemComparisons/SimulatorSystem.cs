using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;

namespace Belranor.AirSuite.Core.SimulatorModels.SystemComparisons
{
    /// <summary>
    /// This entity represents a simulated scenario. It is a container for all the compressors
    /// that are meant to be compared. It also contains two property bags for its utility and a site.
    /// </summary>
    public class SimulatorSystem : BaseEntity, ISimulatorSystem
    {
        /// <summary>
        /// Collections start empty so Copy and callers can enumerate them without null checks.
        /// </summary>
        public SimulatorSystem()
        {
            Compressors = new List<SystemCompressor>();
            EemCalculations = new List<Eem>();
        }

        /// <summary>
        /// Used only for sorting.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Required string
        /// </summary>
        public string Name { get; set; }
        public string Description { get; set; }

        public decimal SystemVolume { get; set; }

        public string SequencingMode { get; set; }

        public string Color { get; set; }

        /// <summary>
        /// When true this is the original imported Snapshot.
        /// </summary>
        public bool IsBaseSystem { get; set; }

        /// <summary>
        /// When true it shows in the comparison display.
        /// </summary>
        public bool IsOn { get; set; }

        /// <summary>
        /// When true this is a locked Audit Softwre version of the System.
        /// </summary>
        public bool IsLockedAuditSystem { get; set; }

        /// <summary>
        /// Used to help eager load the list of shifts.
        /// </summary>
        [ForeignKey("ShiftSet")]
        public Guid? ShiftSetId { get; set; }

        public virtual SystemShiftSet ShiftSet { get; set; }

        /// <summary>
        /// Open V4 includes these properties.
        /// </summary>
        public virtual SystemUtility Utility { get; set; }
        public virtual SystemSite Site { get; set; }
        public virtual IList<SystemCompressor> Compressors { get; set; }

        /// <summary>
        /// Kept in memory only, not stored with the system.
        /// </summary>
        [NotMapped]
        public virtual IList<Eem> EemCalculations { get; set; }

        /// <summary>
        /// Builds a deep copy under a fresh Id, and the same Id is handed to the shift set, utility
        /// and site copies, which take it as their own Id. ShiftSet, Utility and Site must be
        /// loaded and non-null, or the copy throws. EemCalculations is not copied and starts empty.
        /// </summary>
        public SimulatorSystem Copy()
        {
            // One Id is shared so the child copies line up with the new system in a one-to-one
            // relationship.
            var systemId = Guid.NewGuid();
            var copy = new SimulatorSystem
            {
                Id = systemId,
                Index = Index,
                Name = Name,
                Description = Description,
                SystemVolume = SystemVolume,
                SequencingMode = SequencingMode,
                Color = Color,
                IsBaseSystem = IsBaseSystem,
                IsOn = IsOn,
                IsLockedAuditSystem = IsLockedAuditSystem,
                ShiftSetId = ShiftSetId,
                ShiftSet = ShiftSet.Copy(systemId),
                Utility = Utility.Copy(systemId),
                Site = Site.Copy(systemId),
                Compressors = Compressors.Select(x => x.Copy(systemId)).ToList()
            };

            return copy;
        }
    }
}
