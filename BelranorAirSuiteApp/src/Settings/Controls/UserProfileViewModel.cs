/*
 * Backs an editable user profile form whose required fields are checked through IDataErrorInfo.
 * GetLocationsAsync loads all locations from the service, builds a case-insensitive name lookup
 * and a sorted name list headed by a placeholder entry. SetUserProfile copies a profile into the
 * fields and resolves its location name to an id through that lookup, while GetUserProfile and
 * GetLocation turn the edited fields back into model objects. The lookup is shared state:
 * SetUserProfile and GetLocation match names only after GetLocationsAsync has built it, and the id
 * that SetUserProfile stores is what a later GetLocationsAsync uses to reselect the location.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.Settings.Controls
{
    public class UserProfileViewModel : ValidatedViewModel, IDataErrorInfo
    {
        #region Private Variables
        /// <summary>
        /// Carried unchanged from SetUserProfile into GetUserProfile, like _id below; neither is
        /// edited on the form.
        /// </summary>
        private string _objectId;
        private Guid _id;

        private readonly ILocationService _locationService;

        private Guid _regionId;
        /// <summary>
        /// Id of the profile's location, or Guid.Empty when its name had no match;
        /// GetLocationsAsync reselects by it.
        /// </summary>
        private Guid _locationId;
        /// <summary>
        /// Keys are lower-cased location names, so "OHIO" and "ohio" find the same entry. Stays
        /// null until GetLocationsAsync runs.
        /// </summary>
        private IDictionary<string, Location> _existingLocationsLookup;
        private string _companyName;
        private string _distributorId;
        private string _firstName;
        private string _lastName;
        private string _address;
        private string _city;
        private string _postalCode;
        private string _phoneNumber;
        private string _email;

        private ObservableCollection<string> _locations;
        private string _selectedLocation;
        /// <summary>
        /// Name of the default Location; it is shown first in Locations and treated as no selection
        /// by IsValidSelectedLocation.
        /// </summary>
        private readonly string _placeholderLocation = Core.SettingsModels.Location.CreateDefault().Name;
        #endregion

        public UserProfileViewModel(ILocationService locationService)
        {
            _locationService = locationService;
        }

        #region Public Properties
        public string CompanyName
        {
            get => _companyName;
            set => Set(ref _companyName, value);
        }

        public string DistributorId
        {
            get => _distributorId;
            set => Set(ref _distributorId, value);
        }

        public string FirstName
        {
            get => _firstName;
            set => Set(ref _firstName, value);
        }

        public string LastName
        {
            get => _lastName;
            set => Set(ref _lastName, value);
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

        public string Email
        {
            get => _email;
            set => Set(ref _email, value);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds a new profile from the current field values; Location is the selected name as a
        /// string, which may still be the placeholder.
        /// </summary>
        internal UserProfile GetUserProfile()
        {
            var result = new UserProfile
            {
                Id = _id,
                ObjectId = _objectId,
                CompanyName = CompanyName,
                DistributorId = DistributorId,
                Email = Email,
                FirstName = FirstName,
                LastName = LastName,
                Address = Address,
                City = City,
                Location = SelectedLocation,
                PostalCode = PostalCode,
                PhoneNumber = PhoneNumber
            };

            return result;
        }

        internal void SetUserProfile(UserProfile profile)
        {
            // Needs the lookup from GetLocationsAsync whenever profile.Location is non-null. For
            // example, the location "Texas" matches key "texas" and its Id is stored, while an
            // unknown name or a null location stores Guid.Empty.
            _locationId = profile.Location != null && _existingLocationsLookup.ContainsKey(profile.Location.ToLower()) ? _existingLocationsLookup[profile.Location.ToLower()].Id : Guid.Empty;

            _id = profile.Id;
            _objectId = profile.ObjectId;
            Email = profile.Email;
            CompanyName = profile.CompanyName;
            DistributorId = profile.DistributorId;
            FirstName = profile.FirstName;
            LastName = profile.LastName;
            Address = profile.Address;
            City = profile.City;
            // Sets the name directly, even when it is not one of the entries in Locations.
            SelectedLocation = profile.Location;
            PostalCode = profile.PostalCode;
            PhoneNumber = profile.PhoneNumber;
        }
        #endregion

        #region Input Validation
        /// <summary>
        /// WPF calls this once for each bound property; an empty string means the value is valid.
        /// </summary>
        public string this[string columnName] => InputValidation(columnName);

        /// <summary>
        /// No object-level error is reported, only per-property messages.
        /// </summary>
        public string Error => null;

        /// <summary>
        /// Each listed property fails when it is empty or whitespace only, e.g. a City of "  "
        /// gives "City is required". Properties without a case, such as Email, always report no
        /// error.
        /// </summary>
        private string InputValidation(string propertyName)
        {
            string result = string.Empty;
            switch (propertyName)
            {
                case "CompanyName":
                    if (string.IsNullOrWhiteSpace(CompanyName))
                    {
                        result = "Company Name is required";
                    }
                    break;
                case "DistributorId":
                    if (string.IsNullOrWhiteSpace(DistributorId))
                    {
                        result = "Distributor ID is required";
                    }
                    break;
                case "FirstName":
                    if (string.IsNullOrWhiteSpace(FirstName))
                    {
                        result = "First Name is required";
                    }
                    break;
                case "LastName":
                    if (string.IsNullOrWhiteSpace(LastName))
                    {
                        result = "Last Name is required";
                    }
                    break;
                case "Address":
                    if (string.IsNullOrWhiteSpace(Address))
                    {
                        result = "Address is required";
                    }
                    break;
                case "City":
                    if (string.IsNullOrWhiteSpace(City))
                    {
                        result = "City is required";
                    }
                    break;
                // Uses IsValidSelectedLocation, so choosing the placeholder counts as missing.
                case "SelectedLocation":
                    if (!IsValidSelectedLocation())
                    {
                        result = "State/Prov/Country is required";
                    }
                    break;
                case "PostalCode":
                    if (string.IsNullOrWhiteSpace(PostalCode))
                    {
                        result = "Postal Code is required";
                    }
                    break;
                case "PhoneNumber":
                    if (string.IsNullOrWhiteSpace(PhoneNumber))
                    {
                        result = "Phone Number is required";
                    }
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }
        #endregion

        #region Locations
        public ObservableCollection<string> Locations
        {
            get => _locations;
            set => Set(ref _locations, value);
        }

        public string SelectedLocation
        {
            get => _selectedLocation;
            set => Set(ref _selectedLocation, value);
        }

        public async Task GetLocationsAsync(UserSettings settings)
        {
            // Materialized once because the list is enumerated several times below.
            List<Location> locations = (await _locationService.GetAll()).ToList();

            _existingLocationsLookup = new Dictionary<string, Location>();
            // When two names differ only in case, the lookup keeps the first location, while both
            // names still appear in Locations.
            foreach (Core.SettingsModels.Location location in locations)
            {
                if (!_existingLocationsLookup.ContainsKey(location.Name.ToLower()))
                {
                    _existingLocationsLookup.Add(location.Name.ToLower(), location);
                }
            }

            // Sorted by name, with the placeholder inserted at index 0 and selected, so a user
            // with no known location sees it.
            Locations = new ObservableCollection<string>(locations.OrderBy(l => l.Name).Select(x => x.Name));
            Locations.Insert(0, _placeholderLocation);
            SelectedLocation = _placeholderLocation;

            // If the stored id is not in the fetched list, FirstOrDefault returns null and
            // SelectedLocation becomes null rather than the placeholder.
            if (_locationId != Guid.Empty)
            {
                SelectedLocation = locations.FirstOrDefault(x => x.Id == _locationId)?.Name;
            }

            // Raises both notifications again once all the updates above are done.
            RaisePropertyChanged(nameof(Locations));
            RaisePropertyChanged(nameof(SelectedLocation));
        }

        /// <summary>
        /// Returns a fresh copy of a matched location, so edits to the result do not touch the
        /// lookup entries. Otherwise the typed text becomes both Name and Abbreviation, and Id and
        /// RegionId are not set. SelectedLocation must be non-null once the lookup exists, because
        /// ToLower is called on it.
        /// </summary>
        public Location GetLocation()
        {
            if (_existingLocationsLookup != null && _existingLocationsLookup.ContainsKey(SelectedLocation.ToLower()))
            {
                Location existingLocation = _existingLocationsLookup[SelectedLocation.ToLower()];
                return new Location
                {
                    Id = existingLocation.Id,
                    Name = existingLocation.Name,
                    Abbreviation = existingLocation.Abbreviation,
                    RegionId = existingLocation.RegionId
                };
            }
            else
            {
                return new Core.SettingsModels.Location()
                {
                    Name = SelectedLocation,
                    Abbreviation = SelectedLocation,
                };
            }
        }

        /// <summary>
        /// The comparison ignores case, so the placeholder in different casing also fails.
        /// </summary>
        public bool IsValidSelectedLocation()
        {
            return !string.IsNullOrWhiteSpace(SelectedLocation) && !SelectedLocation.Equals(_placeholderLocation, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
