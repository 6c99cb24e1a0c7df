/*
 * Declares an asynchronous fetch of the default site.
 */
using Belranor.AirSuite.Core.Interfaces;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Projects
{
    public interface IDefaultSiteProvider
    {
        Task<ISite> GetDefaultSiteAsync();
    }
}
