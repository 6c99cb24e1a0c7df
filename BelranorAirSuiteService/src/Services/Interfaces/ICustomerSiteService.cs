/*
 * Declares a parameterless asynchronous fetch of one Site.
 */
using Belranor.AirSuite.Core.LibraryModels;
using System.Threading.Tasks;
namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface ICustomerSiteService
    {
        Task<Site> GetSiteByProjectCustomerAsync();
    }
}
