/*
 * Describes one system in a simulator comparison. Id and Index are fixed for callers, while the
 * name, description, volume, sequencing mode, color and on state stay editable. The system also
 * carries its shift set, utility, site, compressors and Eem calculations.
 */
using System;
using System.Collections.Generic;

namespace Belranor.AirSuite.Core.SimulatorModels.SystemComparisons
{
    public interface ISimulatorSystem
    {
        Guid Id { get; }
        int Index { get; }

        string Name { get; set; }
        string Description { get; set; }
        decimal SystemVolume { get; set; }
        string SequencingMode { get; set; }
        string Color { get; set; }
        bool IsOn { get; set; }

        /// <summary>
        /// This flag has only a getter, so code holding the interface can read the locked audit
        /// state but not change it.
        /// </summary>
        bool IsLockedAuditSystem { get; }

        SystemShiftSet ShiftSet { get; set; }
        SystemUtility Utility { get; set; }
        SystemSite Site { get; set; }

        IList<SystemCompressor> Compressors { get; set; }
        IList<Eem> EemCalculations { get; set; }
    }
}
