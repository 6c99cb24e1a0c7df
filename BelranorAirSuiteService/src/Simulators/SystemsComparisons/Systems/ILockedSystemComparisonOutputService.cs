using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.Payback;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    /// <summary>
    /// Same role as ISystemComparisonOutputService, but it takes the output of a locked comparison
    /// instead of a live one.
    /// </summary>
    public interface ILockedSystemComparisonOutputService
    {
        /// <summary>
        /// Prepares the result for presentation in the UI.
        /// </summary>
        /// <param name="output">The result from the calculation.</param>
        /// <param name="payback">The payback amount.</param>
        /// <returns>The UI model.</returns>
        SystemComparisonOutputSystem GetOutputSystem(LockedSystemComparisonOutput output, SystemComparisonPayback payback);
    }
}
