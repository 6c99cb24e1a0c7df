/*
 * Edits one utility of the library. SetModel copies the utility into bindable fields,
 * LoadedCommand refills the location list and restores the chosen location, and SaveCommand writes
 * the fields back and saves them. Field errors come from the IDataErrorInfo indexer, which WPF
 * queries for each bound property. The name, city and rates are also checked through the validator
 * for a clash with other utilities. SetModel must run before saving, as SaveAsync writes into the
 * utility it was given.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.LibraryServices;

namespace Belranor.AirSuite.App.Library
{
    /// <summary>
    /// Backs AddEditUtilityPage: the utility's fields, checked here and against the library by
    /// IUniqueLibraryUtilityValidator; SaveCommand saves through IUtilityService and returns to
    /// the utility list.
    /// </summary>
    public class AddEditUtilityViewModel : ValidatedViewModel, IDataErrorInfo
    {
        private readonly IUtilityService _utilityService;
        private readonly ILocationService _locationService;
        private readonly IUniqueLibraryUtilityValidator _uniqueLibraryUtilityValidator;
        private readonly IFrameNavigationService _navigationService;

        /// <summary>
        /// The utility passed to SetModel. It is null before that, and SaveAsync changes and saves
        /// this same object.
        /// </summary>
        private Utility _utility;
        private string _name;
        private string _city;
        private Location _location;
        private decimal _baseRate;
        private decimal _demandRate;
        private RelayCommand _loadedCommand;
        private RelayCommand _saveCommand;

        public AddEditUtilityViewModel(IUtilityService utilityService,
            ILocationService locationService,
            IUniqueLibraryUtilityValidator uniqueLibraryUtilityValidator,
            IFrameNavigationService navigationService)
        {
            _utilityService = utilityService;
            _locationService = locationService;
            _uniqueLibraryUtilityValidator = uniqueLibraryUtilityValidator;
            _navigationService = navigationService;

            // Starts with only the default entry, so Location has something to select before the
            // real list is loaded.
            Locations = new ObservableCollection<Location> { Location.CreateDefault() };
            BaseUnits = new ObservableCollection<string> { "$/kWh", "€/kWh", "£/kWh", "¥/kWh" };
            DemandUnits = new ObservableCollection<string> { "$/kW/Month", "€/kW/Month", "£/kW/Month", "¥/kW/Month" };
            // The units are shown only: a utility stores no units.
            SelectedBaseUnit = BaseUnits[0];
            SelectedDemandUnit = DemandUnits[0];
        }

        #region Properties

        public ObservableCollection<Location> Locations { get; }
        public ObservableCollection<string> BaseUnits { get; }
        public ObservableCollection<string> DemandUnits { get; }

        public string Name
        {
            get => _name;
            set => Set(ref _name, value);
        }

        public string City
        {
            get => _city;
            set => Set(ref _city, value);
        }

        public Location Location
        {
            get => _location;
            set => Set(ref _location, value);
        }

        public decimal BaseRate
        {
            get => _baseRate;
            set => Set(ref _baseRate, value);
        }

        public decimal DemandRate
        {
            get => _demandRate;
            set => Set(ref _demandRate, value);
        }

        public string SelectedBaseUnit { get; set; }
        public string SelectedDemandUnit { get; set; }
        public string ContactName { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string Zip { get; set; }
        public string Phone { get; set; }
        public string Website { get; set; }

        /// <summary>
        /// Another utility of the library has the same name, city and rates.
        /// </summary>
        public bool IsExistingUtilityKey =>
            _uniqueLibraryUtilityValidator.GetIsExistingUtilityKey(_utility?.Id ?? Guid.Empty, Name, City, BaseRate, DemandRate);

        #endregion

        #region Commands

        public RelayCommand LoadedCommand => _loadedCommand ??= new RelayCommand(async () => await GetLocationsAsync());

        /// <summary>
        /// Does nothing while a field is in error or while the name, city and rates clash with
        /// another utility. Otherwise it awaits the save and only then navigates to the utility
        /// list, so navigation waits for the save to finish.
        /// </summary>
        public RelayCommand SaveCommand => _saveCommand ??= new RelayCommand(async () =>
        {
            if (!IsValid || IsExistingUtilityKey)
                return;

            await SaveAsync();
            _navigationService.NavigateTo("Utilities");
        });

        #endregion

        public void SetModel(Utility model)
        {
            _utility = model;
            Name = model.Name;
            City = model.City;
            // Takes the utility's first location, or the default entry when the utility's list is
            // null or empty.
            Location = model.Locations?.FirstOrDefault() ?? Locations[0];
            // A utility with an empty Id is new, so its rates start as DefaultDecimal.UnsetValue,
            // which the indexer reports as required until the user enters them. An existing
            // utility keeps its stored rates.
            BaseRate = model.Id == Guid.Empty ? DefaultDecimal.UnsetValue : model.BaseRate;
            DemandRate = model.Id == Guid.Empty ? DefaultDecimal.UnsetValue : model.DemandRate;
            ContactName = model.ContactName;
            Email = model.ContactEmail;
            Address = model.ContactAddress;
            Zip = model.ContactZip;
            Phone = model.ContactPhone;
            Website = model.ContactWebsite;
        }

        /// <summary>
        /// Loads the locations and selects the utility's by name, as the list holds other instances.
        /// </summary>
        public async Task GetLocationsAsync()
        {
            // Sorted by name; the default entry added below always stays first.
            var locations = (await _locationService.GetAll()).OrderBy(x => x.Name).ToList();
            // The current location's name is read before the list is cleared, because the
            // reselection below matches by name against the newly loaded instances.
            var name = Location?.Name;
            Locations.Clear();
            Locations.Add(Location.CreateDefault());
            foreach (var location in locations)
                Locations.Add(location);

            // Falls back to the default entry when no loaded location has that name, for example
            // when nothing was selected or the service no longer returns that location. If two
            // locations share a name, the first in name order wins.
            Location = Locations.FirstOrDefault(x => x.Name == name) ?? Locations[0];
        }

        public async Task SaveAsync()
        {
            _utility.Name = Name;
            _utility.City = City;
            _utility.BaseRate = BaseRate;
            _utility.DemandRate = DemandRate;
            _utility.ContactName = ContactName;
            _utility.ContactEmail = Email;
            _utility.ContactAddress = Address;
            _utility.ContactZip = Zip;
            _utility.ContactPhone = Phone;
            _utility.ContactWebsite = Website;
            // Replaces the utility's whole location list with the one selected location, so any
            // other locations it held are not kept on save.
            _utility.Locations = new[] { Location }.ToList();

            await _utilityService.Save(_utility);
        }

        #region IDataErrorInfo

        /// <summary>
        /// Returns an empty string for a valid field. For Name, a missing value is reported before
        /// the clash with another utility, so an empty name never calls the validator.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case nameof(Name):
                        if (string.IsNullOrWhiteSpace(Name)) return "Name is required";
                        return IsExistingUtilityKey ? "A utility with this name, city and rates already exists" : string.Empty;
                    case nameof(City):
                        return string.IsNullOrWhiteSpace(City) ? "City is required" : string.Empty;
                    case nameof(Location):
                        // A null location and a location whose Id is empty both count as not
                        // chosen.
                        return Location == null || Location.Id == Guid.Empty ? "Location is required" : string.Empty;
                    case nameof(BaseRate):
                        return BaseRate == DefaultDecimal.UnsetValue ? "Base rate is required" : string.Empty;
                    case nameof(DemandRate):
                        return DemandRate == DefaultDecimal.UnsetValue ? "Demand rate is required" : string.Empty;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// There is no object-level error; every message is given per property through the indexer.
        /// </summary>
        public string Error => null;

        #endregion
    }
}
