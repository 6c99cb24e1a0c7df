/*
 * Holds the customer list and keeps it filtered and sorted. Load fetches customers from the
 * customer service into an unfiltered master list. It also builds the city and location choice
 * lists, each headed by a placeholder that means no filter. Changing the free-text filter, city or
 * location reruns Filter, which chains the three filters over the master list, merges the result
 * into Customers and then applies the active sort. The two nullable sort flags exclude each other:
 * setting one clears the other, and the Sort command reorders by whichever is set.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.Library
{
    public class CustomerListViewModel : ViewModelBase, IEntityListViewModel<CustomersListItem>
    {
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Empty string heads the city list and stands for no city filter; ApplyCityFilter treats
        /// it the same as a blank selection.
        /// </summary>
        private readonly string PlaceholderCity = string.Empty;
        /// <summary>
        /// Prompt text heading the location list; when it is selected, ApplyLocationFilter lets
        /// every location through.
        /// </summary>
        private string PlaceholderLocation = "State/Prov/Country";

        /// <summary>
        /// Master list set by Load. It is null until then, which makes Filter return without
        /// changing anything.
        /// </summary>
        private IList<CustomersListItem> _unfilteredCustomers;
        private string _customersFilter;
        private string _selectedCity;
        private bool _showEditIcon;
        /// <summary>
        /// Null means this is not the active sort; true and false pick descending and ascending
        /// order in ApplySort.
        /// </summary>
        private bool? _isSortByBelranorAdded;
        private bool? _isSortByName;
        private ObservableCollection<CustomersListItem> _customers;
        private ObservableCollection<string> _cities;
        private CustomersListItem _selectedCustomer;
        private ObservableCollection<string> _locations;
        private string _selectedLocation;

        private RelayCommand _sort;

        public CustomerListViewModel(ICustomerService customerService, bool showEditIcon = true)
        {
            _customerService = customerService;
            ShowEditIcon = showEditIcon;

            Customers = new ObservableCollection<CustomersListItem>();

            Cities = new ObservableCollection<string>
            {
                PlaceholderCity
            };

            Locations = new ObservableCollection<string>
            {
                PlaceholderLocation,
            };

            // Both sort flags start null, so this makes ascending name order the default; clearing
            // the date flag does nothing yet.
            IsSortByName = false;
        }

        public CustomersListItem SelectedCustomer
        {
            get => _selectedCustomer;
            set => Set(ref _selectedCustomer, value);
        }

        public string CustomersFilter
        {
            get => _customersFilter;
            set
            {
                if (Set(ref _customersFilter, value))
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
        /// Formatted with digit grouping and no decimals, e.g. 1234 customers shows as 1,234 under
        /// a culture that groups with commas. It has no setter, so Filter and Load raise its change
        /// themselves.
        /// </summary>
        public string CustomersCount => Customers.Count.ToString("N0");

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
                    Filter();
                }
            }
        }

        public ObservableCollection<CustomersListItem> Customers
        {
            get => _customers;
            set => Set(ref _customers, value);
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
                // Once the flag holds a value, the incoming value is ignored and the flag flips,
                // so each assignment toggles the direction; only the first assignment from null
                // takes the given value.
                if (_isSortByBelranorAdded != null)
                {
                    value = !_isSortByBelranorAdded;
                }

                // Set returns false when the value is unchanged, so the other sort is cleared only
                // on a real change.
                if (Set(ref _isSortByBelranorAdded, value))
                {
                    ClearSortByName();
                }
            }
        }

        public bool? IsSortByName
        {
            get => _isSortByName;
            set
            {
                // Toggles like IsSortByBelranorAdded: true sorts names descending, false
                // ascending.
                if (_isSortByName != null)
                {
                    value = !_isSortByName;
                }

                if (Set(ref _isSortByName, value))
                {
                    ClearSortByBelranorAdded();
                }
            }
        }

        public void ClearSortByBelranorAdded()
        {
            if (IsSortByBelranorAdded != null)
            {
                // Writes the field directly to bypass the toggling setter, which would flip the
                // value instead of clearing it.
                _isSortByBelranorAdded = null;
                RaisePropertyChanged(nameof(IsSortByBelranorAdded));
            }
        }

        public void ClearSortByName()
        {
            if (IsSortByName != null)
            {
                _isSortByName = null;
                RaisePropertyChanged(nameof(IsSortByName));
            }
        }

        /// <summary>
        /// Created lazily once; running it reorders the current Customers by the active sort flag
        /// without refiltering.
        /// </summary>
        public RelayCommand Sort => _sort ?? (_sort = new RelayCommand(ApplySort));

        public void Filter()
        {
            if (_unfilteredCustomers == null)
            {
                return;
            }

            // Each filter narrows the previous one's result over the in-memory list, and nothing
            // is evaluated until ToList.
            IQueryable<CustomersListItem> query = ApplyNameFilter();
            query = ApplyCityFilter(query);
            query = ApplyLocationFilter(query);

            // Uses the same Name-then-Id order that the existing items are re-sorted into below,
            // so positions in the two lists line up during the merge.
            var filteredList = query.OrderBy(x => x.Name).ThenBy(x => x.Id).ToList();

            // Remove existing items that are no longer in filtered list.
            var removeItems = Customers.Except(filteredList).ToList();
            // After this loop Customers holds only items that are also in filteredList.
            foreach (var item in removeItems)
            {
                Customers.Remove(item);
            }

            // Alpha sort the entire list.
            Customers = new ObservableCollection<CustomersListItem>(Customers.OrderBy(x => x.Name).ThenBy(x => x.Id));

            // Add new items that are new (by index) and any inserts into existing list.
            var count = filteredList.Count;
            // Walks both lists in step: when position i is past the end or holds a different item,
            // the filtered item is inserted there. For example, with Customers [A, C] and filtered
            // [A, B, C], i=0 matches A, i=1 finds C and inserts B, and i=2 matches C.
            for (var i = 0; i < count; i++)
            {
                var item = filteredList[i];
                if (i + 1 > Customers.Count || !Customers[i].Equals(item))
                {
                    Customers.Insert(i, item);
                }
            }

            // ApplySort may replace Customers again with a reordered copy, after the merge has
            // built the name order.
            ApplySort();

            RaisePropertyChanged(() => CustomersCount);
        }

        private IQueryable<CustomersListItem> ApplyNameFilter()
        {
            if (string.IsNullOrWhiteSpace(CustomersFilter))
            {
                return _unfilteredCustomers.AsQueryable();
            }

            // Lowercased and trimmed once, e.g. "  Oak " becomes "oak". It is then matched as a
            // substring of the name, city, location or first contact name, and a null location
            // counts as empty.
            var lowerFilter = CustomersFilter.ToLowerInvariant().Trim();
            return _unfilteredCustomers.Where(x => x.Name.ToLowerInvariant().Contains(lowerFilter)
                                                   || x.City.ToLowerInvariant().Contains(lowerFilter)
                                                   || (x.LocationName ?? string.Empty).ToLowerInvariant().Contains(lowerFilter)
                                                   || x.FirstContactName.ToLowerInvariant().Contains(lowerFilter)).AsQueryable();
        }

        private IQueryable<CustomersListItem> ApplyCityFilter(IQueryable<CustomersListItem> query)
        {
            if (string.IsNullOrWhiteSpace(SelectedCity) || SelectedCity == PlaceholderCity)
            {
                return query;
            }

            // City must match exactly, letter case included, unlike the location filter below.
            return query.Where(x => x.City == SelectedCity);
        }

        private IQueryable<CustomersListItem> ApplyLocationFilter(IQueryable<CustomersListItem> query)
        {
            if (SelectedLocation == null || SelectedLocation == PlaceholderLocation)
            {
                return query;
            }

            // Compared ignoring case under the invariant culture, so a selection matches a
            // LocationName whatever its letter case.
            return query.Where(x => string.Equals(x.LocationName, SelectedLocation, StringComparison.InvariantCultureIgnoreCase));
        }

        public async Task Load()
        {
            var customers = await _customerService.GetCustomerListItemsAsync();
            // Sorted by name only here; Filter later sorts by name then Id.
            _unfilteredCustomers = customers.OrderBy(x => x.Name).ToList();

            Customers = new ObservableCollection<CustomersListItem>(_unfilteredCustomers);

            var cities = _unfilteredCustomers.Select(c => c.City).Distinct().OrderBy(c => c).ToList();
            Cities = new ObservableCollection<string>(cities);
            // The placeholder is inserted after sorting so that it stays first in the list.
            Cities.Insert(0, PlaceholderCity);

            // Customers without a LocationName add no entry to the location list.
            var locations = _unfilteredCustomers.Where(c => c.LocationName != null).Select(c => c.LocationName).Distinct().OrderBy(l => l).ToList();
            Locations = new ObservableCollection<string>(locations);
            Locations.Insert(0, PlaceholderLocation);

            RaisePropertyChanged(() => CustomersCount);
            // Raised because both choice lists were replaced, so bindings read the current
            // selections again against the new lists.
            RaisePropertyChanged(() => SelectedCity);
            RaisePropertyChanged(() => SelectedLocation);
        }

        public void Remove(CustomersListItem model)
        {
            // Matches by Id rather than by reference. Only the displayed list changes, and
            // _unfilteredCustomers still holds the item.
            var customer = Customers.FirstOrDefault(x => x.Id == model.Id);
            Customers.Remove(customer);
        }

        public void ApplySort()
        {
            // BelranorAdded takes priority over name. If both are null, the current order is left
            // as it is.
            if (IsSortByBelranorAdded == true)
            {
                Customers = new ObservableCollection<CustomersListItem>(Customers.OrderByDescending(x => x.BelranorAdded));
            }
            else if (IsSortByBelranorAdded == false)
            {
                Customers = new ObservableCollection<CustomersListItem>(Customers.OrderBy(x => x.BelranorAdded));
            }
            else if (IsSortByName == true)
            {
                Customers = new ObservableCollection<CustomersListItem>(Customers.OrderByDescending(x => x.Name));
            }
            else if (IsSortByName == false)
            {
                Customers = new ObservableCollection<CustomersListItem>(Customers.OrderBy(x => x.Name));
            }
        }

        /// <summary>
        /// Returns the backing field, which is the same value the SelectedCustomer binding sets.
        /// </summary>
        public CustomersListItem GetSelectedRecord()
        {
            return _selectedCustomer;
        }

        public void SetActionVisibility(bool showActionButtons)
        {
            ShowEditIcon = showActionButtons;
            RaisePropertyChanged(nameof(ShowEditIcon));
        }

    }
}
