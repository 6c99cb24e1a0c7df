/*
 * Declares the conversion of a stored SystemUtility into an ISystemUtilityInput.
 */
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities
{
    public interface ISystemUtilityInputFactory
    {
        ISystemUtilityInput GetUtility(SystemUtility utility);
    }
}
