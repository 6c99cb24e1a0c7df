using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Backs the dialog that edits the project's own copy of the customer's address and contact
    /// details. The location list gives the state that the project customer stores by name.
    /// </summary>
    public class EditCustomerViewModel : ViewModelBase
    {
        private readonly ILocationService _locationService;
        private string _address;
        private string _city;
        private Location _selectedLocation;
        private string _postalCode;
        private string _phoneNumber;
        private string _website;
        private ObservableCollection<Location> _locations = new ObservableCollection<Location>();

        public EditCustomerViewModel(ILocationService locationService)
        {
            _locationService = locationService;
        }

        public ObservableCollection<Location> Locations
        {
            get => _locations;
            set => Set(ref _locations, value);
        }

        public Location SelectedLocation
        {
            get => _selectedLocation;
            set => Set(ref _selectedLocation, value);
        }

        public string Address
        {
            get => _address;
            set => Set(ref _address, value);
        }

        public string City
        {
            get => _city;
            set => Set(ref _city, value);
        }

        public string PostalCode
        {
            get => _postalCode;
            set => Set(ref _postalCode, value);
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => Set(ref _phoneNumber, value);
        }

        public string Website
        {
            get => _website;
            set => Set(ref _website, value);
        }

        public async Task LoadAsync()
        {
            Locations = new ObservableCollection<Location>((await _locationService.GetAll()).OrderBy(x => x.Name));
        }

        /// <summary>
        /// Fills the form from the project customer; a state not in the list leaves no location chosen.
        /// </summary>
        public void SetCustomer(ProjectCustomer customer)
        {
            Address = customer?.Address;
            City = customer?.City;
            PostalCode = customer?.PostalCode;
            PhoneNumber = customer?.PhoneNumber;
            Website = customer?.Website;
            SelectedLocation = Locations.FirstOrDefault(x => x.Name == customer?.State);
        }

        /// <summary>
        /// Writes the form onto the given project customer.
        /// </summary>
        public void UpdateCustomer(ProjectCustomer customer)
        {
            customer.Address = Address;
            customer.City = City;
            customer.State = SelectedLocation?.Name;
            customer.PostalCode = PostalCode;
            customer.PhoneNumber = PhoneNumber;
            customer.Website = Website;
        }
    }
}
