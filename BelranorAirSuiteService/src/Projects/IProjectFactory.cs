/*
 * Declares a project factory with an asynchronous InitializeAsync and a synchronous Create that
 * makes a Project from a customer and a location.
 */
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Service.Projects
{
    public interface IProjectFactory
    {
        Task InitializeAsync();

        Project Create(Customer customer, Location location);
    }
}
