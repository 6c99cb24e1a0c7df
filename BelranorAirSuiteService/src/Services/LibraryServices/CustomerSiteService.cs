/*
 * Finds the library site for the current project's customer. It takes the first customer in the
 * project container and looks the site up by that customer's city and location name.
 */
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.LibraryServices
{
    public class CustomerSiteService : ICustomerSiteService
    {
        private readonly IProjectContainer _projectContainer;
        private readonly ISiteService _siteService;

        public CustomerSiteService(IProjectContainer projectContainer, ISiteService siteService)
        {
            _projectContainer = projectContainer;
            _siteService = siteService;
        }

        public async Task<Site> GetSiteByProjectCustomerAsync()
        {
            if (!_projectContainer.Customer.Any())
            {
                return null;
            }

            Customer customer = _projectContainer.Customer.First();

            // Both city and location name must be non-blank. A missing Location, an empty city or
            // a whitespace-only name returns null without querying.
            if (string.IsNullOrWhiteSpace(customer.City) || string.IsNullOrWhiteSpace(customer.Location?.Name))
            {
                return null;
            }

            return await _siteService.GetSiteByLocationAsync(customer.City, customer.Location.Name);
        }
    }
}
