/*
 * Creates a new Project for a customer with an air audit holding five placeholder shifts, empty
 * utility and site records, copied contacts and a UTC creation time. The site takes its city,
 * elevation, humidity and temperature from a stored site matched on the customer's city and the
 * location name, when such a site exists.
 */
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;

namespace Belranor.AirSuite.Service.Projects
{
    public class ProjectFactory : IProjectFactory
    {
        private readonly IExistingSiteLookupService _existingSiteLookupService;

        public ProjectFactory(IExistingSiteLookupService existingSiteLookupService)
        {
            _existingSiteLookupService = existingSiteLookupService;
        }

        /// <summary>
        /// Awaits the lookup service's site fetch and discards the result; Create later queries
        /// that same service synchronously.
        /// </summary>
        public async Task InitializeAsync()
        {
            await _existingSiteLookupService.GetSitesAsync();
        }

        public Project Create(Customer customer, Location location)
        {
            var shifts = new ShiftSet();
            shifts.AddPlaceholders(5);
            shifts.SetDefaultShift();

            var airAudit = new AirAudit
            {
                ShiftSet = shifts,
                Utility = new AuditUtility(),
                Site = new AuditSite()
            };

            var project = new Project
            {
                AirAudit = airAudit,
                CustomerId = customer.Id
            };

            // Each customer contact is wrapped in a new ProjectContact; an empty contact list
            // gives an empty list.
            var contacts = customer.Contacts.Select(c => new ProjectContact(c)).ToList();
            project.Contacts = contacts;
            project.DateCreated = System.DateTime.UtcNow;
            project.UserProfileId = customer.UserProfileId;

            var existingSite = _existingSiteLookupService.GetExistingSite(customer.City, location.Name);
            // With no match, the new AuditSite keeps its initial values, including its City.
            if (existingSite != null)
            {
                project.AirAudit.Site.City = existingSite.City;
                project.AirAudit.Site.Elevation = existingSite.Elevation;
                project.AirAudit.Site.AverageHumidity = existingSite.AverageHumidity;
                project.AirAudit.Site.AverageTemperature = existingSite.AverageTemperature; 
            }

            return project;
        }
    }

}
