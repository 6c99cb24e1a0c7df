using System;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.Simulators.SystemComparisons;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <summary>
    /// Two overloads: one saves a given comparison, the other saves whatever comparison data the
    /// project already holds.
    /// </summary>
    public interface ISystemComparisonService
    {
        /// <summary>
        /// save the comparison to the database
        /// </summary>
        Task SaveSystemComparisonsAsync(SimulatorSystemComparison comparison, Guid projectId);

        /// <summary>
        /// save the comparison data for the project to the database
        /// </summary>
        Task SaveSystemComparisonsAsync(Guid projectId);
    }
}
