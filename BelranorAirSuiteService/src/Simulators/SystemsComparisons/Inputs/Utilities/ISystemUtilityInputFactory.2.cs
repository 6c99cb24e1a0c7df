/*
 * Converts a core SystemUtility into the utility input interface through one synchronous call.
 */
#region Usings

using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities
{
    public interface ISystemUtilityInputFactory
    {
        ISystemUtilityInput GetUtility(SystemUtility coreSystemUtility);
    }
}
