using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.Payback;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <summary>
    /// Turns a live comparison result and its payback into the model the UI binds to.
    /// </summary>
    public interface ISystemComparisonOutputService
    {
        /// <summary>
        /// Prepares the result for presentation in the UI.
        /// </summary>
        /// <param name="output">The result from the calculation.</param>
        /// <param name="payback">The payback amount.</param>
        /// <returns>The UI model.</returns>
        SystemComparisonOutputSystem GetOutputSystem(SystemComparisonOutput output, SystemComparisonPayback payback);
    }
}
