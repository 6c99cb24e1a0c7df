/*
 * Edits a library customer. SetCustomer copies a Customer into bindable fields and collections.
 * The page's LoadedCommand then loads locations and sites and decides RequiresNewSite.
 * SaveCustomerAsync writes the fields, contacts and linked customers back into the same Customer
 * and passes it to ICustomerService.Save. City and SelectedLocation both re-evaluate
 * RequiresNewSite when they change, and the indexer reports it as a validation error like an empty
 * required field. Dialogs are shown and hidden through IDialogCoordinator with this view model as
 * context.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.App.Library.Dialogs;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.Library
{
    /// <summary>
    /// Backs AddEditCustomerPage: the customer's fields, its contacts and linked customers, and
    /// the site its city and location require. The page counts binding errors into
    /// InvalidPropertyCount; SaveCustomerAsync writes the customer through ICustomerService.
    /// </summary>
    public class AddEditCustomerViewModel : ValidatedViewModel, IDataErrorInfo
    {
        private readonly ICustomerService _customerService;
        private readonly ISiteService _siteService;
        private readonly ILocationService _locationService;
        private readonly IDialogCoordinator _dialogCoordinator;

        /// <summary>
        /// The customer being edited, null until SetCustomer runs. SaveCustomerAsync and
        /// AddLinkedCustomerAsync dereference it, while GetLocationsAsync uses ?. and so can run
        /// before it.
        /// </summary>
        private Customer _customer;
        /// <summary>
        /// Filled by GetSitesAsync with every site from ISiteService and searched in memory by
        /// SetRequiresNewSite.
        /// </summary>
        private IList<Site> _sites;
        /// <summary>
        /// Arrives through the messenger registration in the constructor. AddLinkedCustomerCommand
        /// shows it.
        /// </summary>
        private CustomDialog _selectCustomerDialog;
        private string _name;
        private string _address;
        private string _city;
        private string _postalCode;
        private string _phone;
        private string _website;
        private Location _selectedLocation;
        private bool _requiresNewSite;
        private RelayCommand _loadedCommand;

        public AddEditCustomerViewModel(ICustomerService customerService,
            ISiteService siteService,
            ILocationService locationService,
            IDialogCoordinator dialogCoordinator,
            AddSiteViewModel addSiteViewModel,
            CustomerListViewModel customerListViewModel)
        {
            _customerService = customerService;
            _siteService = siteService;
            _locationService = locationService;
            _dialogCoordinator = dialogCoordinator;
            AddSiteViewModel = addSiteViewModel;
            CustomerListViewModel = customerListViewModel;

            Locations = new ObservableCollection<Location>();
            Contacts = new ObservableCollection<CustomerContactItemViewModel>();
            LinkedCustomers = new ObservableCollection<Customer>();

            // The page sends its customer picker, a resource it cannot bind, by this message.
            Messenger.Default.Register<CustomDialog>(this, "SelectCustomerDialog", dialog => _selectCustomerDialog = dialog);
        }

        #region Properties

        public AddSiteViewModel AddSiteViewModel { get; }

        /// <summary>
        /// The list the customer picker shows.
        /// </summary>
        public CustomerListViewModel CustomerListViewModel { get; }

        /// <summary>
        /// Holds the dialog last shown by ShowDialogAsync so that CloseDialogAsync knows what to
        /// hide. Showing a second dialog overwrites it.
        /// </summary>
        public BaseMetroDialog ActiveDialog { get; set; }

        public string Name
        {
            get => _name;
            set => Set(ref _name, value);
        }

        public string Address
        {
            get => _address;
            set => Set(ref _address, value);
        }

        public string City
        {
            get => _city;
            set
            {
                // Only a real change re-runs the site check.
                if (Set(ref _city, value))
                    SetRequiresNewSite();
            }
        }

        public ObservableCollection<Location> Locations { get; }

        public Location SelectedLocation
        {
            get => _selectedLocation;
            set
            {
                if (Set(ref _selectedLocation, value))
                    SetRequiresNewSite();
            }
        }

        public string PostalCode
        {
            get => _postalCode;
            set => Set(ref _postalCode, value);
        }

        public string Phone
        {
            get => _phone;
            set => Set(ref _phone, value);
        }

        public string Website
        {
            get => _website;
            set => Set(ref _website, value);
        }

        /// <summary>
        /// True when no site has the customer's city and location.
        /// </summary>
        public bool RequiresNewSite
        {
            get => _requiresNewSite;
            set => Set(ref _requiresNewSite, value);
        }

        public ObservableCollection<CustomerContactItemViewModel> Contacts { get; }

        public ObservableCollection<Customer> LinkedCustomers { get; }

        #endregion

        #region Commands

        /// <summary>
        /// Order matters here. Locations load first so the customer's location can be reselected,
        /// sites load second, and the site check runs last once both lists exist. The command is
        /// cached in its field.
        /// </summary>
        public RelayCommand LoadedCommand => _loadedCommand ??= new RelayCommand(async () =>
        {
            await GetLocationsAsync();
            await GetSitesAsync();
            SetRequiresNewSite();
        });

        /// <summary>
        /// Adds an empty contact row. SaveCustomerAsync later gives it a new Id and the current UTC
        /// time.
        /// </summary>
        public RelayCommand AddContactCommand => new RelayCommand(() => Contacts.Add(new CustomerContactItemViewModel()));

        public RelayCommand AddLinkedCustomerCommand => new RelayCommand(async () =>
        {
            // The picker is bound to the customer list, and the list is reloaded each time it
            // opens, so it shows current customers.
            _selectCustomerDialog.DataContext = CustomerListViewModel;
            await CustomerListViewModel.Load();
            await ShowDialogAsync(_selectCustomerDialog);
        });

        /// <summary>
        /// Opens the page's site dialog, given as the command parameter, on a site in the
        /// customer's city and location.
        /// </summary>
        public RelayCommand<BaseMetroDialog> AddSiteCommand => new RelayCommand<BaseMetroDialog>(async dialog =>
        {
            // With no location chosen, the new site gets Guid.Empty as its LocationId.
            AddSiteViewModel.SetSite(new Site { City = City, LocationId = SelectedLocation?.Id ?? Guid.Empty });
            await AddSiteViewModel.GetLocationsAsync();
            await ShowDialogAsync(dialog);
        });

        #endregion

        public void SetCustomer(Customer customer)
        {
            _customer = customer;
            // Assigning City and SelectedLocation here re-runs SetRequiresNewSite on each change.
            // Before GetSitesAsync has run, that check yields false.
            Name = customer.Name;
            Address = customer.Address;
            City = customer.City;
            PostalCode = customer.PostalCode;
            Phone = customer.PhoneNumber;
            Website = customer.Website;
            // Matches only against locations already loaded. If Locations is still empty this is
            // null, and GetLocationsAsync restores it later from _customer.LocationId.
            SelectedLocation = Locations.FirstOrDefault(x => x.Id == customer.LocationId);

            // Both collections are cleared first, so calling SetCustomer again replaces their
            // contents instead of appending.
            Contacts.Clear();
            foreach (var contact in customer.Contacts)
                Contacts.Add(new CustomerContactItemViewModel(contact));

            LinkedCustomers.Clear();
            foreach (var linked in customer.LinkedCustomers)
                LinkedCustomers.Add(linked);
        }

        public async Task GetLocationsAsync()
        {
            // Locations are sorted by name. The collection is cleared and refilled in place, so
            // bindings to the same Locations instance stay attached.
            var locations = (await _locationService.GetAll()).OrderBy(x => x.Name).ToList();
            Locations.Clear();
            foreach (var location in locations)
                Locations.Add(location);

            // Reselects by the customer's LocationId. With no customer yet, _customer?.LocationId
            // is null and nothing matches.
            SelectedLocation = Locations.FirstOrDefault(x => x.Id == _customer?.LocationId);
        }

        public async Task GetSitesAsync()
        {
            _sites = (await _siteService.GetAll()).ToList();
        }

        /// <summary>
        /// A customer needs a site in its city and location; until the sites are loaded nothing is
        /// required.
        /// </summary>
        public void SetRequiresNewSite()
        {
            // Example: City "springfield" and location L, with a site whose City is "Springfield"
            // and whose LocationId is L.Id. The cities match ignoring case, so the result is
            // false. Without such a site the result is true. A blank city or no location also
            // gives false.
            RequiresNewSite = _sites != null &&
                              !string.IsNullOrWhiteSpace(City) &&
                              SelectedLocation != null &&
                              !_sites.Any(x => string.Equals(x.City, City, StringComparison.OrdinalIgnoreCase) &&
                                               x.LocationId == SelectedLocation.Id);
        }

        public async Task AddLinkedCustomerAsync(CustomersListItem item)
        {
            // Skips the customer itself and any customer already linked. Otherwise it loads full
            // details by Id before adding.
            if (item.Id == _customer.Id || LinkedCustomers.Any(x => x.Id == item.Id))
                return;

            LinkedCustomers.Add(await _customerService.LoadLibraryCustomerDetailsAsync(item.Id));
        }

        public async Task SaveCustomerAsync()
        {
            _customer.Name = Name;
            _customer.Address = Address;
            _customer.City = City;
            // LocationId becomes null when no location is selected.
            _customer.LocationId = SelectedLocation?.Id;
            _customer.PostalCode = PostalCode;
            _customer.PhoneNumber = Phone;
            _customer.Website = Website;
            // GetContact carries only the Id and the fields: a new contact gets its Id here, a kept
            // one its creation date back (the first contact is the point of contact).
            var contacts = Contacts.Select(x => x.GetContact()).ToList();
            foreach (var contact in contacts)
            {
                // Example: a row whose Id matches a stored contact keeps that contact's
                // DateCreated. A new row with Guid.Empty and no stored match gets DateTime.UtcNow,
                // then a fresh Guid on the next line.
                contact.DateCreated = _customer.Contacts.FirstOrDefault(x => x.Id == contact.Id)?.DateCreated ?? DateTime.UtcNow;
                contact.Id = contact.Id == Guid.Empty ? Guid.NewGuid() : contact.Id;
            }

            // The contacts and linked customers are replaced wholesale, so rows removed in the
            // editor are absent from the saved customer.
            _customer.Contacts = contacts;
            _customer.LinkedCustomers = LinkedCustomers.ToList();

            await _customerService.Save(_customer);
        }

        #region Dialogs

        public async Task ShowDialogAsync(BaseMetroDialog dialog)
        {
            ActiveDialog = dialog;
            // ActiveDialog is recorded before the dialog is shown, so CloseDialogAsync can hide it
            // later.
            await _dialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }

        public async Task CloseDialogAsync()
        {
            // Closing with no dialog shown does nothing.
            if (ActiveDialog == null)
                return;

            await _dialogCoordinator.HideMetroDialogAsync(this, ActiveDialog);
            ActiveDialog = null;
        }

        /// <summary>
        /// Returns the same task as CloseDialogAsync.
        /// </summary>
        public Task CloseDialog() => CloseDialogAsync();

        #endregion

        #region IDataErrorInfo

        public string this[string columnName]
        {
            get
            {
                // Each required field yields its message when blank and an empty string otherwise.
                // RequiresNewSite counts as an error while it is true. Unknown names yield an
                // empty string, which means valid.
                switch (columnName)
                {
                    case nameof(Name):
                        return string.IsNullOrWhiteSpace(Name) ? "Name is required" : string.Empty;
                    case nameof(Address):
                        return string.IsNullOrWhiteSpace(Address) ? "Address is required" : string.Empty;
                    case nameof(City):
                        return string.IsNullOrWhiteSpace(City) ? "City is required" : string.Empty;
                    case nameof(SelectedLocation):
                        return SelectedLocation == null ? "Location is required" : string.Empty;
                    case nameof(PostalCode):
                        return string.IsNullOrWhiteSpace(PostalCode) ? "Postal code is required" : string.Empty;
                    case nameof(RequiresNewSite):
                        return RequiresNewSite ? "A site is required." : string.Empty;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// The object-level error is always null, so all messages come from the per-property
        /// indexer.
        /// </summary>
        public string Error => null;

        #endregion
    }
}
