using Belranor.AirSuite.Core.Simulators.SystemComparisons;

namespace Belranor.AirSuite.Repository.Interfaces
{
    /// <summary>
    /// System comparisons, saved through their simulator.
    /// </summary>
    public interface ISystemComparisonRepository : IChildRepository<SimulatorSystemComparison>
    {
    }
}
