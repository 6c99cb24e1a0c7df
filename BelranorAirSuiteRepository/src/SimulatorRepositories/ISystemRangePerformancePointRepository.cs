using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.SimulatorRepositories
{
    /// <summary>
    /// Range performance points of the systems in a system comparison.
    /// </summary>
    public interface ISystemRangePerformancePointRepository : IRepository<SystemRangePerformancePoint>
    {
    }
}
