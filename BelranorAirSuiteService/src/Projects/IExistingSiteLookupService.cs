/*
 * Declares a site lookup. GetSitesAsync loads sites and HasSites reports whether any exist. The
 * new-site check matches on city, location and postal code, while GetExistingSite matches on city
 * and location.
 */
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Service.Projects
{
    public interface IExistingSiteLookupService
    {
        bool HasSites {get;}

        Task GetSitesAsync();

        bool IsNewSiteRequired(string city, string location, string postalCode);

        Site GetExistingSite(string city, string location);
    }
}
