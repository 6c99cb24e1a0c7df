/*
 * Builds a SystemUtilityInput from a stored SystemUtility, passing its name, base rate and demand
 * rate through unchanged.
 */
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities
{
    public class SystemUtilityInputFactory : ISystemUtilityInputFactory
    {
        public ISystemUtilityInput GetUtility(SystemUtility utility)
        {
            return new SystemUtilityInput(utility.Name, utility.BaseRate, utility.DemandRate);
        }
    }
}
