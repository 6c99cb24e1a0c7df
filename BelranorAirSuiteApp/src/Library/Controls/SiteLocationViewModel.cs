/*
 * View model for editing a site's city, postal code and location, with per-property validation
 * through IDataErrorInfo and a check for whether the city and location match a different existing
 * site. SetLocation loads the edited site's ids and fields. GetLocationsAsync then fills the
 * location list with a placeholder first and builds lowercase lookups of locations and sites. Each
 * change to City or SelectedLocation reruns the duplicate check against those lookups. GetLocation
 * turns the current selection back into a Location object. SetLocation has to run before
 * GetLocationsAsync for the site's stored location to be preselected.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.Library.Controls
{
    public class SiteLocationViewModel : ViewModel.ValidatedViewModel, IDataErrorInfo
    {
        /// <summary>
        /// Id of the site being edited, used so that a site never counts as a duplicate of itself.
        /// </summary>
        private Guid _siteId;
        private Guid _locationId;
        /// <summary>
        /// Name of the default location, shown first in Locations and treated by
        /// IsValidSelectedLocation as meaning that nothing is selected.
        /// </summary>
        private readonly string _placeholderLocation = Core.SettingsModels.Location.CreateDefault().Name;

        private readonly ILocationService _locationService;
        private readonly ISiteService _siteService;

        // id mapped lookup
        private IDictionary<Tuple<string,string>, Core.LibraryModels.Site> _existingSitesLookup;
        /// <summary>
        /// Keyed by lowercased location name. When names differ only by case, GetLocationsAsync
        /// keeps the first one.
        /// </summary>
        private IDictionary<string, Core.SettingsModels.Location> _existingLocationsLookup;


        // currently selected site input fields
        private string _city;
        private string _postalCode;

        private ObservableCollection<string> _locations;
        private string _selectedLocation;
        private bool _isDuplicateSite;

        public SiteLocationViewModel(ILocationService locationService, ISiteService siteService)
        {
            _locationService = locationService;
            _siteService = siteService;
        }

        public string City
        {
            get => _city;
            set
            {
                // Set returns true only when the value actually changed, so the duplicate check
                // runs only on real edits.
                if (Set(ref _city, value))
                {
                    SetIsDuplicateSite();
                }
            }
        }
        public string PostalCode
        {
            get => _postalCode;
            set
            {
                Set(ref _postalCode, value);
            }
        }

        public ObservableCollection<string> Locations
        {
            get => _locations;
            set => Set(ref _locations, value);
        }
        public string SelectedLocation
        {
            get => _selectedLocation;
            set
            {
                if (Set(ref _selectedLocation, value))
                {
                    SetIsDuplicateSite();
                }
            }
        }

        public bool IsDuplicateSite
        {
            get => _isDuplicateSite;
            set
            {
                Set(ref _isDuplicateSite, value);
            }
        }

        public void SetIsDuplicateSite()
        {
            // The check is skipped as "not duplicate" when the city is blank, the placeholder or
            // nothing is selected, or sites have not been loaded yet.
            if (string.IsNullOrWhiteSpace(City) || !IsValidSelectedLocation() || _existingSitesLookup == null)
            {
                IsDuplicateSite = false;
            }
            else
            {
                // For example, City "Oslo" with location "North" gives the key ("oslo", "north").
                // Tuple keys compare by value, so it matches the key built in GetLocationsAsync.
                var key = Tuple.Create(City.ToLower(), SelectedLocation.ToLower());
                IsDuplicateSite = _existingSitesLookup.ContainsKey(key) && _existingSitesLookup[key].Id != _siteId;
            }
        }

        /// <summary>
        /// Replaces the location lookup used by GetLocation. A later GetLocationsAsync with
        /// non-null settings overwrites it.
        /// </summary>
        public void SetExistingLocationsLookup(IDictionary<string, Core.SettingsModels.Location> existingLocations)
        {
            _existingLocationsLookup = existingLocations;
        }

        public async Task GetLocationsAsync(Core.SettingsModels.UserSettings settings)
        {
            // Settings only decides whether locations are reloaded; its contents are not read.
            // Sites are reloaded either way.
            if (settings != null)
            {
                var locations = (await _locationService.GetAll()).ToList();
                _existingLocationsLookup = new Dictionary<string, Core.SettingsModels.Location>();
                foreach (var location in locations)
                {
                    if (!_existingLocationsLookup.ContainsKey((location.Name.ToLower())))
                    {
                        _existingLocationsLookup.Add(location.Name.ToLower(), location);
                    }
                }

                // The list keeps the original casing and every name, including names that differ
                // only by case, even though the lookup holds only the first of them.
                Locations = new ObservableCollection<string>(locations.OrderBy(l => l.Name).Select(x => x.Name));

                Locations.Insert(0, _placeholderLocation);
                SelectedLocation = _placeholderLocation;

                // If no loaded location has the stored id, FirstOrDefault yields null, which
                // leaves SelectedLocation invalid.
                if (_locationId != Guid.Empty)
                {
                    SelectedLocation = locations.FirstOrDefault(x => x.Id == _locationId)?.Name;
                }

                RaisePropertyChanged(nameof(Locations));
                RaisePropertyChanged(nameof(SelectedLocation));
            }

            var existingSites = await _siteService.GetAll();
            _existingSitesLookup = new Dictionary<Tuple<string, string>, Core.LibraryModels.Site>();
            foreach (var existingSite in existingSites)
            {
                // Built from the same lowercased city and location name as SetIsDuplicateSite.
                // Only the first site for each key is kept, so its Id is the one compared.
                var key = Tuple.Create(existingSite.City.ToLower(), existingSite.Location.Name.ToLower());
                if (!_existingSitesLookup.ContainsKey(key))
                {
                    _existingSitesLookup.Add(key, existingSite);
                }
            }
            SetIsDuplicateSite();
        }

        /// <summary>
        /// Returns a new Location copied from the lookup when the selected name is known. Otherwise
        /// it builds one with no Id, using the selected name as both name and abbreviation.
        /// </summary>
        public Core.SettingsModels.Location GetLocation()
        {
            if (_existingLocationsLookup != null && _existingLocationsLookup.ContainsKey(SelectedLocation.ToLower()))
            {
                var currentLocation = _existingLocationsLookup[SelectedLocation.ToLower()];
                return new Core.SettingsModels.Location { Id = currentLocation.Id, Name = currentLocation.Name, Abbreviation = currentLocation.Abbreviation, RegionId = currentLocation.RegionId };
            }

            return new Core.SettingsModels.Location { Name = SelectedLocation, Abbreviation = SelectedLocation };
        }

        /// <summary>
        /// Setting City runs the duplicate check against whatever site lookup exists at that point.
        /// Choosing the location waits until GetLocationsAsync reads _locationId.
        /// </summary>
        public void SetLocation(Core.LibraryModels.Site site)
        {
            _siteId = site.Id;
            _locationId = site.LocationId;
            City = site.City;
            PostalCode = site.PostalCode;
        }
        public bool IsValidSelectedLocation()
        {
            // The comparison ignores case, so any casing of the placeholder name counts as no
            // selection.
            return !string.IsNullOrWhiteSpace(SelectedLocation) && !SelectedLocation.Equals(_placeholderLocation, StringComparison.OrdinalIgnoreCase);
        }

        // IDataErrorInfo
        public string this[string columnName]
        {
            get
            {
                string result = string.Empty;

                // An empty string means the property is valid. Any property not listed here never
                // reports an error.
                switch (columnName)
                {
                    case nameof(City):
                        if (string.IsNullOrWhiteSpace(City))
                        {
                            result = "City is required";
                        }

                        break;

                    case nameof(SelectedLocation):
                        if (!IsValidSelectedLocation())
                        {
                            result = "Location is required";
                        }

                        break;

                    case nameof(PostalCode):
                        if (string.IsNullOrWhiteSpace(PostalCode))
                        {
                            result = "Postal code is required";
                        }

                        break;

                    case nameof(IsDuplicateSite):
                        // The duplicate flag is reported under its own property name, so a binding
                        // to IsDuplicateSite can show the message.
                        if (IsDuplicateSite)
                        {
                            result = "This site already exists";
                        }

                        break;

                    default:
                        result = string.Empty;
                        break;
                }

                return result;
            }
        }
        /// <summary>
        /// Null means there is no object-level error; errors come only from the per-property
        /// indexer.
        /// </summary>
        public string Error => null;
    }
}
