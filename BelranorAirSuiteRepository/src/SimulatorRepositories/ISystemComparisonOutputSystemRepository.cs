using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.SimulatorRepositories
{
    /// <summary>
    /// Per-system output rows of a system comparison.
    /// </summary>
    public interface ISystemComparisonOutputSystemRepository : IRepository<SystemComparisonOutputSystem>
    {
    }
}
