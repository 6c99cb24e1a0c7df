/*
 * Builds a system comparison input asynchronously from a core simulator system, a project Guid and
 * a life-cycle length in years.
 */
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Systems
{
    public interface ISystemComparisonInputFactory
    {
        Task<ISystemComparisonInput> GetInputSystemAsync(SimulatorSystem coreSystem, System.Guid projectId, decimal lifeCycleYears);
    }
}
