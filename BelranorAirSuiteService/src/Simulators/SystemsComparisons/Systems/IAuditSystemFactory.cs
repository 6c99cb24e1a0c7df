using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <summary>
    /// Builds a comparison system from audit data; check availability first, since the data may not
    /// support one.
    /// </summary>
    public interface IAuditSystemFactory
    {
        /// <summary>
        /// determine if the data can be used to create an audit system
        /// </summary>
        bool IsAuditSystemAvailable();
        /// <summary>
        /// create an audit system
        /// </summary>
        SimulatorSystem GetAuditSystem();
    }
}
