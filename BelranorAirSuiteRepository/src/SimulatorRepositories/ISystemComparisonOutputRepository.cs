/*
 * Contract that saves a list of SystemComparisonOutputSystem records against a project id and
 * deletes by that same id.
 */
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.SimulatorRepositories
{
    public interface ISystemComparisonOutputRepository
    {
        Task SaveAsync(Guid projectId, IList<SystemComparisonOutputSystem> systems);

        Task DeleteAsync(Guid projectId);
    }
}
