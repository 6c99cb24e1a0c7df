/*
 * Declares a contract that is bound to a project and system through Initialize, then calculates
 * shift summaries and updates cumulative values one shift at a time.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts
{
    public interface IShiftSummaryService
    {
        void Initialize(System.Guid projectId, SimulatorSystem system);
        /// <summary>
        /// Takes no arguments, so it can only work from the project and system given to Initialize.
        /// </summary>
        IList<SystemShiftSummary> CalculateShiftSummaries();
        void UpdateCumulativeValues(OutputSystemShift shift);
    }
}
