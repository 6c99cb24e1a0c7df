/*
 * Keeps an observable, filtered and sorted list of sites for binding. It is built from the full
 * set that Load fetches through the site service. Until Load has run, Filter does nothing.
 * Changing the city text, the location or the favourites flag re-runs Filter. Filter chains three
 * query filters over the full set, updates Sites in place toward the result and then calls
 * ApplySort. The two sort flags are tri-state and exclusive: activating one clears the other.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SettingsModels;

namespace Belranor.AirSuite.App.Library
{
    public class SiteListViewModel : ViewModelBase, IEntityListViewModel<Site>
    {
        #region Private Fields

        /// <summary>
        /// Full list from the last Load, ordered by City. Every filter starts from it, and it stays
        /// null until Load completes.
        /// </summary>
        private IList<Site> _unfilteredSites;
        private readonly ISiteService _siteService;
        /// <summary>
        /// Entry kept first in Locations. Selecting it means no location filter is applied.
        /// </summary>
        private Location PlaceholderLocation = Location.CreateDefault();

        #endregion

        /// <summary>
        /// Starts with no sites and only the placeholder location. Assigning IsSortByName while its
        /// field is still null stores false, so by default ApplySort orders by City ascending.
        /// </summary>
        public SiteListViewModel(ISiteService siteService, bool showEditIcon = true)
        {
            _siteService = siteService;
            ShowEditIcon = showEditIcon;

            Sites = new ObservableCollection<Site>();
            Locations = new ObservableCollection<Location> { PlaceholderLocation };
            IsSortByName = false;
        }

        #region Properties

        public Site SelectedSite
        {
            get => _selectedSite;
            set => Set(ref _selectedSite, value);
        }

        public string SelectedCity
        {
            get => _selectedCity;
            set
            {
                if (Set(ref _selectedCity, value))
                    Filter();
            }
        }

        /// <summary>
        /// Computed from Sites, so Filter and Load raise its change themselves. N0 adds group
        /// separators, so 1234 shows as 1,234 in an English culture.
        /// </summary>
        public string SitesCount => Sites.Count.ToString("N0");

        #region Properties - Locations

        public ObservableCollection<Location> Locations
        {
            get => _locations;
            set => Set(ref _locations, value);
        }

        public Location SelectedLocation
        {
            get => _selectedLocation;
            set
            {
                if (Set(ref _selectedLocation, value))
                    Filter();
            }
        }

        #endregion

        public ObservableCollection<Site> Sites
        {
            get => _sites;
            set => Set(ref _sites, value);
        }

        public bool ShowEditIcon
        {
            get => _showEditIcon;
            set => Set(ref _showEditIcon, value);
        }

        public bool? IsSortByBelranorAdded
        {
            get => _isSortByBelranorAdded;
            set
            {
                // Once a direction is set, the incoming value is ignored and the flag flips
                // instead. Repeated sets therefore go null, true, false, true. Only
                // ClearSortByBelranorAdded returns it to null.
                if (_isSortByBelranorAdded.HasValue)
                    value = !_isSortByBelranorAdded;

                if (Set(ref _isSortByBelranorAdded, value))
                    ClearSortByName();
            }
        }

        public bool? IsSortByName
        {
            get => _isSortByName;
            set
            {
                // Same toggle rule as IsSortByBelranorAdded: once set, each assignment negates the
                // current direction.
                if (_isSortByName.HasValue)
                    value = !_isSortByName;

                if (Set(ref _isSortByName, value))
                    ClearSortByBelranorAdded();
            }
        }

        public void ClearSortByBelranorAdded()
        {
            if (IsSortByBelranorAdded.HasValue)
            {
                // Writes the field directly so the toggling setter is bypassed, then notifies
                // bindings itself.
                _isSortByBelranorAdded = null;
                RaisePropertyChanged(() => IsSortByBelranorAdded);
            }
        }

        public void ClearSortByName()
        {
            if (IsSortByName.HasValue)
            {
                _isSortByName = null;
                RaisePropertyChanged(() => IsSortByName);
            }
        }

        public bool IsFavoritesFilter
        {
            get => _isFavoritesFilter;
            set
            {
                if (Set(ref _isFavoritesFilter, value))
                    Filter();
            }
        }

        public RelayCommand Sort => _sort ?? (_sort = new RelayCommand(ApplySort));
        #endregion

        #region Service
        /// <summary>
        /// Syncs Sites toward the filtered result. Take Sites [A, B, C] and a result of [A, C, D].
        /// B is removed, leaving [A, C]. At i = 0 and i = 1 the entries match. At i = 2 the list
        /// has only two items, so D is inserted, giving [A, C, D].
        /// </summary>
        public void Filter()
        {
            if (_unfilteredSites == null)
                return;

            var query = ApplyCityStateFilter();
            query = ApplyFavoriteFilter(query);
            query = ApplyLocationFilter(query);
            var filteredSites = query.OrderBy(x => x.City).ThenBy(x => x.Id).ToList();

            var sitesToRemove = Sites.Except(filteredSites).ToList();
            foreach (var site in sitesToRemove)
            {
                Sites.Remove(site);
            }

            // Reorders the remaining sites by City then Id, the same key as filteredSites, so the
            // index walk below only has to insert. The assignment replaces the collection and
            // notifies bindings.
            Sites = new ObservableCollection<Site>(Sites.OrderBy(x => x.City).ThenBy(x => x.Id));

            var count = filteredSites.Count;
            for (var i = 0; i < count; i++)
            {
                var site = filteredSites[i];
                // An index past the end or a mismatch means the filtered site is absent at that
                // position, so it is inserted there.
                if (i + 1 > Sites.Count || !Sites[i].Equals(site))
                    Sites.Insert(i, site);
            }

            // ApplySort may then replace the City/Id order with the order of the active sort flag.
            ApplySort();

            RaisePropertyChanged(() => SitesCount);
        }

        public Site GetSelectedRecord()
        {
            return _selectedSite;
        }
        /// <summary>
        /// Resets Sites to the full list ordered by City. The current filter settings are not
        /// re-applied here.
        /// </summary>
        public async Task Load()
        {
            var sitesCollection = await _siteService.GetAll();
            _unfilteredSites = sitesCollection.OrderBy(x => x.City).ToList();

            Sites = new ObservableCollection<Site>(_unfilteredSites);
            
            // Distinct locations by Id, keeping the first instance seen, sorted by Name. Sites
            // without a Location contribute nothing.
            Locations = new ObservableCollection<Location>(
                _unfilteredSites.Where(x => x.Location != null).Select(x => x.Location).GroupBy(x => x.Id).Select(g => g.First()).OrderBy(x => x.Name));
            // Load rebuilds Locations from the loaded sites, with the placeholder first.
            Locations.Insert(0, PlaceholderLocation);

            RaisePropertyChanged(() => SitesCount);
            RaisePropertyChanged(() => SelectedCity);
            RaisePropertyChanged(() => SelectedLocation);
        }
        private IQueryable<Site> ApplyCityStateFilter()
        {
            // Null, empty or whitespace text means no city filter.
            if (string.IsNullOrWhiteSpace(SelectedCity)) 
                return _unfilteredSites.AsQueryable();

            // Case-insensitive substring match of the trimmed text against City or the location
            // name. For example, " port" matches a city containing "Port".
            var lowerFilter = SelectedCity.ToLowerInvariant().Trim();
            return _unfilteredSites.Where(
                x => x.City.ToLowerInvariant().Contains(lowerFilter) ||
                     x.Location.Name.ToLowerInvariant().Contains(lowerFilter)).AsQueryable();
        }
        
        private IQueryable<Site> ApplyFavoriteFilter(IQueryable<Site> query)
        {
            if (!IsFavoritesFilter) return query;
            return query.Where(x => x.Favorite);
        }

        private IQueryable<Site> ApplyLocationFilter(IQueryable<Site> query)
        {
            // No selection, or the placeholder entry, leaves the query unfiltered.
            if (SelectedLocation == null || SelectedLocation == PlaceholderLocation) return query;
            return query.Where(x => x.LocationId.Equals(SelectedLocation.Id));
        }
        /// <summary>
        /// Matches by Id rather than by instance, because SitesViewModel passes the copy fetched
        /// from the service. Only Sites changes; the unfiltered list does not.
        /// </summary>
        public void Remove(Site model)
        {
            var site = Sites.FirstOrDefault(x => x.Id == model.Id);
            Sites.Remove(site);
        }
        #endregion

        /// <summary>
        /// Raises ShowEditIcon again because Set only notifies when the value changes.
        /// </summary>
        public void SetActionVisibility(bool showActionButtons)
        {
            ShowEditIcon = showActionButtons;
            RaisePropertyChanged("ShowEditIcon");
        }

        /// <summary>
        /// Re-sorts whatever Sites currently holds and replaces the collection. The Belranor-added
        /// flag is checked first, and sorting by name orders by City. With both flags null, the
        /// order is left as it is.
        /// </summary>
        public void ApplySort()
        {
            if (IsSortByBelranorAdded == true)
            {
                Sites = new ObservableCollection<Site>(Sites.OrderByDescending(x => x.BelranorAdded));
            }
            else if (IsSortByBelranorAdded == false)
            {
                Sites = new ObservableCollection<Site>(Sites.OrderBy(x => x.BelranorAdded));
            }
            else if (IsSortByName == true)
            {
                Sites = new ObservableCollection<Site>(Sites.OrderByDescending(x => x.City));
            }
            else if (IsSortByName == false)
            {
                Sites = new ObservableCollection<Site>(Sites.OrderBy(x => x.City));
            }
        }

        private string _selectedCity;
        private Location _selectedLocation;
        private bool _showEditIcon;
        private bool? _isSortByBelranorAdded;
        private bool? _isSortByName;
        private Site _selectedSite;
        private ObservableCollection<Site> _sites;
        private ObservableCollection<Location> _locations;
        private bool _isFavoritesFilter;
        private RelayCommand _sort;
    }
}
