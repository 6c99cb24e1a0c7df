/*
 * Builds a default site for the first loaded project from its customer's city and state.
 * Elevation, humidity and temperature come from a matching stored site when one exists. Stored
 * sites are fetched once, on the first GetDefaultSiteAsync call, into a case-insensitive lookup
 * keyed on city and state abbreviation that lasts as long as the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Projects
{
    public class DefaultSiteProvider : IDefaultSiteProvider
    {
        private readonly IProjectContainer _projectContainer;
        private readonly ISiteService _siteService;
        /// <summary>
        /// Null until first use and never refreshed, so sites added later are not seen by this
        /// instance.
        /// </summary>
        private IDictionary<Tuple<string, string>, Site> _existingSitesLookup;

        public DefaultSiteProvider(IProjectContainer projectContainer, ISiteService siteService)
        {
            _projectContainer = projectContainer;
            _siteService = siteService;
        }

        private async Task PopulateSitesAsync()
        {
            var existingSites = await _siteService.GetAll();

            _existingSitesLookup = new Dictionary<Tuple<string, string>, Site>();

            foreach (var site in existingSites)
            {
                var key = Tuple.Create(site.City.ToLower(), site.Location.Abbreviation.ToLower());
                // Keys are lower-cased. When two sites share a city and state, the first one
                // returned by GetAll is kept.
                if (!_existingSitesLookup.ContainsKey(key))
                {
                    _existingSitesLookup.Add(key, site);
                }
            }
        }

        private Site GetSite(string city, string state)
        {
            // A missing city or state means no match rather than an exception.
            if (city == null || state == null)
            {
                return null;
            }

            var key = Tuple.Create(city.ToLower(), state.ToLower());

            return !_existingSitesLookup.ContainsKey(key) ? null : _existingSitesLookup[key];
        }

        public async Task<ISite> GetDefaultSiteAsync()
        {
            // First throws InvalidOperationException if no project is loaded.
            var project = _projectContainer.Project.First();
            var customer = project.ProjectCustomer;

            if (_existingSitesLookup == null)
            {
                await PopulateSitesAsync();
            }

            var existingSite = GetSite(customer.City, customer.State);

            // Both branches build a new Site, so callers never edit a cached one. With no match,
            // the numeric fields take DefaultDecimal.UnsetValue.
            return existingSite == null ? new Site
            {
                City = customer.City,
                Elevation = DefaultDecimal.UnsetValue,
                AverageHumidity = DefaultDecimal.UnsetValue,
                AverageTemperature = DefaultDecimal.UnsetValue
            } : new Site
            {
                City = customer.City,
                Elevation = existingSite.Elevation,
                AverageHumidity = existingSite.AverageHumidity,
                AverageTemperature = existingSite.AverageTemperature
            };
        }
    }
}
