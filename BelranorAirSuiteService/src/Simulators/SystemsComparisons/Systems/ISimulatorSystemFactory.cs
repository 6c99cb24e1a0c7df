using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <summary>
    /// Produces a new system from an existing one, giving it the supplied name and index.
    /// </summary>
    public interface ISimulatorSystemFactory
    {
        /// <summary>
        /// Copies the locked system.
        /// </summary>
        /// <param name="sourceSystem">The source system.</param>
        /// <param name="name">The name.</param>
        /// <param name="index">The index.</param>
        /// <returns>A copy of the system.</returns>
        SimulatorSystem CopySystem(ISimulatorSystem sourceSystem, string name, int index);
    }
}
