/*
 * Holds a list of utilities for data binding, built from a cache of library utilities, narrowed by
 * name text, city, location and a favorites flag, and ordered by one of three sort keys. Load must
 * run first: it fills the master list and the city and location pick lists, each headed by a
 * placeholder entry that means no filter. Any change to a filter property calls Filter, which
 * rebuilds the visible collection from the master list and then calls ApplySort. The three
 * nullable sort flags act as toggles, and setting one clears the other two, so at most one is set
 * at a time.
 */
namespace Belranor.AirSuite.App.AirAudits
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using System.Windows;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;

    using Belranor.AirSuite.App.ViewModel;
    using Belranor.AirSuite.App.ViewModel.Interfaces;
    using Belranor.AirSuite.Core.LibraryModels;
    using Belranor.AirSuite.Core.SettingsModels;
    using Belranor.AirSuite.Service.Models.Comparers;
    using Belranor.AirSuite.Service.Services.Interfaces;
    using Belranor.AirSuite.Service.Utilities;

    public class UtilityListViewModel : ViewModelBase, IEntityListViewModel<Utility>
    {
        private readonly IUtilityService _utilityService;
        private readonly ILibraryUtilityCache _cache;
        /// <summary>
        /// Created once per instance. The location filter tests against this same object, and the
        /// constructor and Load put it at the head of Locations, so picking it means no location
        /// filter.
        /// </summary>
        private readonly Location _placeholderLocation = Location.CreateDefault();

        /// <summary>
        /// The full list from the cache, ordered by name. It is null until Load runs, and Filter
        /// returns early until then. Filtering never changes it; only the visible Utilities
        /// changes.
        /// </summary>
        private IList<Utility> _unfilteredUtilities;

        private string _utilitiesFilter;
        private string _selectedCity;
        private Location _selectedLocation;
        private bool _showEditIcon;
        private bool? _isSortByBelranorAdded;
        private bool? _isSortByName;
        private bool? _isSortByBaseRate;
        private bool _isFavoritesFilter;
        private Utility _selectedUtility;
        private ObservableCollection<Utility> _utilities;
        private ObservableCollection<string> _cities;
        private ObservableCollection<Location> _locations;

        /// <summary>
        /// Heads the Cities list. When it is the selected city, the city filter is skipped.
        /// </summary>
        private const string PlaceholderCity = "City";

        public UtilityListViewModel(IUtilityService utilityService, ILibraryUtilityCache cache, bool showEditIcon = true)
        {
            _utilityService = utilityService;
            _cache = cache;
            ShowEditIcon = showEditIcon;
            Utilities = new ObservableCollection<Utility>();
            Cities = new ObservableCollection<string> { PlaceholderCity };
            Locations = new ObservableCollection<Location> { _placeholderLocation };
            // Starting from null, the false is taken as given, so the list begins in ascending
            // name order, the same name order Load produces.
            IsSortByName = false;
        }

        public Utility SelectedUtility 
        { 
            get => _selectedUtility;
            set => Set(ref _selectedUtility, value);
        }

        public string UtilitiesFilter
        {
            get => _utilitiesFilter;
            set
            {
                if (Set(ref _utilitiesFilter, value))
                {
                    Filter();
                }
            }
        }

        public bool IsFavoritesFilter
        {
            get => _isFavoritesFilter;
            set
            {
                if (Set(ref _isFavoritesFilter, value))
                {
                    Filter();
                }
            }
        }

        public ObservableCollection<string> Cities 
        { 
            get => _cities;
            set => Set(ref _cities, value);
        }

        public string SelectedCity
        {
            get => _selectedCity;
            set
            {
                if (Set(ref _selectedCity, value))
                {
                    Filter();
                }
            }
        }

        /// <summary>
        /// Formatted with group separators in the current culture, so 1234 reads as 1,234 under
        /// en-US. It is computed on each read, but only Filter and Load announce it to the view.
        /// </summary>
        public string UtilityCount => Utilities.Count.ToString("N0");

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
                {
                    Filter();
                }
            }
        }

        public ObservableCollection<Utility> Utilities 
        { 
            get => _utilities;
            set => Set(ref _utilities, value);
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
                // Once the flag holds a direction, the value passed in is ignored and the
                // direction is inverted. Even assigning null flips it; only
                // ClearSortByBelranorAdded returns it to null.
                if (_isSortByBelranorAdded.HasValue)
                {
                    value = _isSortByBelranorAdded == null ? default(bool?) : !_isSortByBelranorAdded.Value;
                }

                // Set reports a change on every flip and on the first non-null value, and clearing
                // the other two flags keeps one sort key active. The setter only records the
                // choice; ApplySort does the reordering.
                if (Set(ref _isSortByBelranorAdded, value))
                {
                    ClearSortByName();
                    ClearSortByBaseRate();
                }
            }
        }

        public bool? IsSortByName
        {
            get => _isSortByName;
            set
            {
                if (_isSortByName.HasValue)
                {
                    // Same toggle rule as IsSortByBelranorAdded: from null the given value is
                    // taken, otherwise the current direction is inverted.
                    value = _isSortByName == null ? default(bool?) : !_isSortByName.Value;
                }

                if (Set(ref _isSortByName, value))
                {
                    ClearSortByBelranorAdded();
                    ClearSortByBaseRate();
                }
            }
        }

        public bool? IsSortByBaseRate
        {
            get => _isSortByBaseRate;
            set
            {
                if (_isSortByBaseRate.HasValue)
                {
                    value = _isSortByBaseRate == null ? default(bool?) : !_isSortByBaseRate.Value;
                }

                if (Set(ref _isSortByBaseRate, value))
                {
                    ClearSortByBelranorAdded();
                    ClearSortByName();
                }
            }
        }

        /// <summary>
        /// Writes the field directly because the setter would flip the value instead of clearing
        /// it, then raises the change by hand. Nothing is raised if the flag was already null.
        /// </summary>
        public void ClearSortByBelranorAdded()
        {
            if (IsSortByBelranorAdded.HasValue)
            {
                _isSortByBelranorAdded = default(bool?);
                RaisePropertyChanged(nameof(IsSortByBelranorAdded));
            }
        }

        public void ClearSortByName()
        {
            if (IsSortByName.HasValue)
            {
                _isSortByName = default(bool?);
                RaisePropertyChanged(nameof(IsSortByName));
            }
        }

        public void ClearSortByBaseRate()
        {
            if (IsSortByBaseRate.HasValue)
            {
                _isSortByBaseRate = default(bool?);
                RaisePropertyChanged(nameof(IsSortByBaseRate));
            }
        }

        private RelayCommand _sort;
        public RelayCommand Sort
        {
            get
            {
                // Created on first read and reused afterwards. It has no CanExecute check, so it
                // always runs ApplySort against the flags as they stand.
                return _sort ?? (_sort = new RelayCommand(ApplySort));
            }
        }

        public void Filter()
        {
            if (_unfilteredUtilities == null)
            {
                return;
            }

            // Each step narrows the previous query. Steps whose input is blank, a placeholder or
            // switched off pass the query through unchanged.
            var query = ApplyNameFilter();
            query = ApplyCityFilter(query);
            query = ApplyLocationFilter(query);
            query = ApplyFavoriteFilter(query);

            // Ordering by name then Id gives the order the merge below relies on to line the two
            // lists up.
            var filteredUtilities = query.OrderBy(x => x.Name).ThenBy(x => x.Id).ToList();

            // Remove filtered utilities from _utilities that are no longer there
            foreach (var item in Utilities.Except(filteredUtilities).ToList())
            {
                // Except matches items by Utility's own equality. The ToList copy lets the loop
                // remove items from the collection being enumerated.
                Utilities.Remove(item);
            }

            // Re-sorting into a new collection puts the survivors in the same name-then-Id order
            // as filteredUtilities. The removals above happened on the old collection, and the
            // inserts below go to this new one.
            Utilities = new ObservableCollection<Utility>(Utilities.OrderBy(x => x.Name).ThenBy(x => x.Id));

            // Apply changes to the utilities
            var count = filteredUtilities.Count;
            for (int i = 0; i < count; i++)
            {
                var filteredUtility = filteredUtilities[i];
                // Walks both lists in step and inserts the filtered item wherever the visible list
                // is shorter or holds a different item at i. For filtered A, B, C and survivors A,
                // C: at i=0 they match, at i=1 C is found so B is inserted, and at i=2 they match,
                // leaving A, B, C.
                if (i + 1 > Utilities.Count || !Utilities[i].Equals(filteredUtility))
                {
                    Utilities.Insert(i, filteredUtility);
                }
            }

            // The merge restores name order, so the active sort flag is reapplied. With no flag
            // set, the name-then-Id order stays.
            ApplySort();

            // The inserts and removals do not announce UtilityCount, so it is raised here.
            RaisePropertyChanged(() => UtilityCount);
        }

        private IQueryable<Utility> ApplyNameFilter()
        {
            if (string.IsNullOrWhiteSpace(UtilitiesFilter))
            {
                return _unfilteredUtilities.AsQueryable();
            }

            // The filter is trimmed and lower-cased once, then matched as a substring of each
            // lower-cased name, so " Gas " matches "North Gas".
            var lowerFilter = UtilitiesFilter.ToLowerInvariant().Trim();

            return _unfilteredUtilities
                .Where(x => x.Name.ToLowerInvariant().Contains(lowerFilter))
                .AsQueryable();
        }

        private IQueryable<Utility> ApplyCityFilter(IQueryable<Utility> query)
        {
            if (string.IsNullOrWhiteSpace(SelectedCity) || SelectedCity == PlaceholderCity)
            {
                return query;
            }

            // Exact, case-sensitive string match against the utility's City.
            return query.Where(x => x.City == SelectedCity);
        }

        private IQueryable<Utility> ApplyLocationFilter(IQueryable<Utility> query)
        {
            // The placeholder is recognised by comparing against the instance held in
            // _placeholderLocation, which Load re-inserts at the head of Locations.
            if (SelectedLocation == null || SelectedLocation == _placeholderLocation)
            {
                return query;
            }

            // A utility passes if any of its locations has the selected location's Id.
            return query.Where(x => x.Locations.Any(y => y.Id.Equals(SelectedLocation.Id)));
        }

        private IQueryable<Utility> ApplyFavoriteFilter(IQueryable<Utility> query)
        {
            if (!IsFavoritesFilter)
            {
                return query;
            }

            return query.Where(x => x.Favorite);
        }

        public async Task Load()
        {
            var utilities = _cache.GetCached();
            
            // The master list is ordered by name only, and the visible list below is a direct copy
            // of it. Filters and sort flags set before Load are not applied until Filter next
            // runs.
            _unfilteredUtilities = utilities
                .OrderBy(x => x.Name)
                .ToList();

            Utilities = new ObservableCollection<Utility>(_unfilteredUtilities);

            // Distinct city names in sorted order, with the placeholder inserted at index 0
            // afterwards.
            Cities = new ObservableCollection<string>(
                _unfilteredUtilities
                    .Select(c => c.City)
                    .Distinct()
                    .OrderBy(c => c)
                    .ToList()
                );

            Cities.Insert(0, PlaceholderCity);
            
            // The same location can belong to several utilities, so duplicates are dropped with
            // LocationComparer before ordering by name. The placeholder again goes first.
            Locations = new ObservableCollection<Location>(
                _unfilteredUtilities
                .SelectMany(c => c.Locations)
                .Distinct(new LocationComparer())
                .OrderBy(l => l.Name)
                .ToList()
                );

            Locations.Insert(0, _placeholderLocation);

            RaisePropertyChanged(() => UtilityCount);
            // SelectedCity and SelectedLocation are re-announced because the lists they bind
            // against were replaced. Their stored values stay unchanged.
            RaisePropertyChanged(() => SelectedCity);
            RaisePropertyChanged(()=> SelectedLocation);
        }

        public void Remove(Utility model)
        {
            // Matches by Id rather than by reference; if nothing matches, Remove receives null and
            // removes nothing. Only the visible collection changes, so _unfilteredUtilities still
            // holds the item and a later Filter can show it again.
            var toRemove = Utilities.FirstOrDefault(x => x.Id == model.Id);
            Utilities.Remove(toRemove);
        }

        public Utility GetSelectedRecord()
        {
            return _selectedUtility;
        }

        public void SetActionVisibility(bool showActionButtons)
        {
            // The setter already notifies on a change; this explicit raise also notifies when the
            // value is unchanged.
            ShowEditIcon = showActionButtons;
            RaisePropertyChanged("ShowEditIcon");
        }

        public void ApplySort()
        {
            // Checks run in a fixed order: BelranorAdded, then name, then base rate, and true
            // means descending. With every flag null, the current order is kept. Each branch
            // replaces the collection rather than reordering it in place.
            if (IsSortByBelranorAdded == true)
            {
                Utilities = new ObservableCollection<Utility>(Utilities.OrderByDescending(x => x.BelranorAdded));
            }
            else if (IsSortByBelranorAdded == false)
            {
                Utilities = new ObservableCollection<Utility>(Utilities.OrderBy(x => x.BelranorAdded));
            }
            else if (IsSortByName == true)
            {
                // LINQ ordering is stable, so utilities with equal names keep their previous
                // relative order. After Filter, that means equal names stay in Id order.
                Utilities = new ObservableCollection<Utility>(Utilities.OrderByDescending(x => x.Name));
            }
            else if (IsSortByName == false)
            {
                Utilities = new ObservableCollection<Utility>(Utilities.OrderBy(x => x.Name));
            }
            else if (IsSortByBaseRate == true)
            {
                Utilities = new ObservableCollection<Utility>(Utilities.OrderByDescending(x => x.BaseRate));
            }
            else if (IsSortByBaseRate == false)
            {
                Utilities = new ObservableCollection<Utility>(Utilities.OrderBy(x => x.BaseRate));
            }
        }
    }
}
