/*
 * Declares an asynchronous fetch of the default utility, returned through the IUtility interface.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;

using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Projects
{
    public interface IDefaultUtilityProvider
    {
        Task<IUtility> GetDefaultUtilityAsync();
    }
}
