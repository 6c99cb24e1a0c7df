/*
 * Contract for Simulator storage: project and date queries, sync, deletes, and separate saves for
 * control, basic and system comparisons. Only the system comparison has a dedicated getter.
 */
using Belranor.AirSuite.Core.SimulatorModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.Simulators.SystemComparisons;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface ISimulatorRepository : IRepository<Simulator>
    {
        /// <summary>
        /// Overloaded with DeleteAsync(Simulator) below; this form takes a project id together with
        /// the updated simulator list.
        /// </summary>
        Task DeleteAsync(Guid projectId, IList<Simulator> updatedSimulators);

        Task<SimulatorSystemComparison> GetSystemComparisonAsync(Guid id);

        Task SaveControlComparisonAsync(Simulator simulator);

        Task SaveBasicComparisonAsync(Simulator simulator);

        Task SaveSystemComparisonAsync(Simulator simulator);

        Task<IList<Simulator>> GetByProjectIdAsync(Guid projectId);

        Task<IList<Simulator>> GetAfterDateAsync(DateTime thresholdDate);

        Task SyncAsync(Simulator simulator);

        Task DeleteAsync(Simulator simulator);
    }
}
