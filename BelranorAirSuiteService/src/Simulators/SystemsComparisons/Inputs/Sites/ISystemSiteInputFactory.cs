/*
 * Converts a core SystemSite into the site input interface through one synchronous call.
 */
#region Usings

using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites
{
    public interface ISystemSiteInputFactory
    {
        ISystemSiteInput GetSite(SystemSite coreSystemSite);
    }
}
