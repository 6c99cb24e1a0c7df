/*
 * Keeps an in-memory map of existing sites keyed by lowercased city and location name, and answers
 * whether a city and location pair needs a new site or returns the site already stored for it.
 * GetSitesAsync must run first to load the sites from the site service. Until it has run, or when
 * it finds no sites, the map is empty: IsNewSiteRequired then returns false and GetExistingSite
 * returns null.
 */
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Projects
{
    public class ExistingSiteLookupService : IExistingSiteLookupService
    {
        private readonly ISiteService _siteService;
        /// <summary>
        /// Key is (city, location name), both lowercased, so lookups ignore case as long as
        /// callers' strings are lowercased the same way, which every method here does.
        /// </summary>
        private IDictionary<Tuple<string,string>, Site> _existingSitesLookup;
        /// <summary>
        /// Name of the default Location; a location equal to it, ignoring case, counts as no
        /// selection.
        /// </summary>
        private readonly string _placeholderLocation = Core.SettingsModels.Location.CreateDefault().Name;

        public ExistingSiteLookupService(
            ISiteService siteService)
        {
            _siteService = siteService;
            _existingSitesLookup = new Dictionary<Tuple<string, string>, Site>();
        }

        public bool HasSites => _existingSitesLookup.Any();

        public async Task GetSitesAsync()
        {
            var sites = await _siteService.GetAll();
            // A new dictionary replaces the old one, so each call rebuilds the map from scratch
            // instead of adding to it.
            _existingSitesLookup = new Dictionary<Tuple<string, string>, Site>();
            foreach (var site in sites)
            {
                var key = Tuple.Create(site.City.ToLower(), site.Location.Name.ToLower());
                // When two sites share a city and location, the first one returned by GetAll is
                // kept and later ones are dropped.
                if (!_existingSitesLookup.ContainsKey(key))
                {
                    _existingSitesLookup.Add(key, site);
                }
            }
        }

        public bool IsNewSiteRequired(string city, string location, string postalCode)
        {
            // Returns false, meaning no new site, whenever any input is blank, the location is the
            // placeholder, or no sites are loaded, so a new site is only reported when there is a
            // loaded list to compare against.
            if (string.IsNullOrWhiteSpace(city) || !IsValidSelectedLocation(location) || string.IsNullOrWhiteSpace(postalCode) || !HasSites)
            {
                return false;
            }

            var key = Tuple.Create(city.ToLower(), location.ToLower());
            return !_existingSitesLookup.ContainsKey(key);
        }

        public Site GetExistingSite(string city, string location)
        {
            if (string.IsNullOrWhiteSpace(city) || !IsValidSelectedLocation(location))
            {
                return null;
            }

            var key = Tuple.Create(city.ToLower(), location.ToLower());
            if (!_existingSitesLookup.ContainsKey(key))
            {
                return null;
            }

            return _existingSitesLookup[key];
        }

        private bool IsValidSelectedLocation(string location)
        {
            return !string.IsNullOrWhiteSpace(location) && !location.Equals(_placeholderLocation, StringComparison.OrdinalIgnoreCase);
        }
    }
}
