/*
 * Holds a system's list of shifts, with a flag for audit data use and a flow unit type id.
 */
using System.Collections.Generic;

namespace Belranor.AirSuite.Core.SimulatorModels.SystemComparisons
{
    public interface ISystemShiftSet
    {
        bool IsUsingAuditData { get; set; }
        int FlowUnitTypeId { get; set; }
        IList<SystemShift> Shifts { get; }

        /// <summary>
        /// Returns the concrete SystemShiftSet, not the interface.
        /// </summary>
        SystemShiftSet Copy();
    }
}
