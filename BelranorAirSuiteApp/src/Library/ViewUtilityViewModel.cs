/*
 * Holds the editable fields of a utility record for a view and saves them through the utility
 * service. The constructor seeds a one-item location list with the default location and fixed base
 * and demand unit lists, and it marks both rates as unset. LoadedCommand reloads locations for the
 * cached user's region. SetModel copies an existing utility into the fields, keeping its id and
 * creation date in private fields, and SaveAsync builds a new Utility from the fields and passes
 * it to the service. Every property setter goes through MvvmLight's Set, which raises
 * PropertyChanged only when the value actually changes.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.Library
{
	public class ViewUtilityViewModel : ViewModelBase
	{
		private readonly IUtilityService _utilityService;
		private readonly IUserSettingsService _userSettingsService;
		private readonly ILocationService _locationService;
		private readonly IAuthenticationHelper _helper;
		private int _memoRemainingCount;
		private Location _selectedLocation;
		private string _selectedBaseUnits;
		private string _selectedDemandUnits;

		/// <summary>
		/// Identity and creation date of the utility being edited. They are assigned only in
		/// SetModel and written back unchanged by SaveAsync; for a new record they keep their
		/// default values.
		/// </summary>
		private Guid _utilityId;
		private DateTime _dateCreated;
		private string _name;
		private string _city;
		private decimal _baseRate;
		private decimal _demandRate;
		private bool _belranorAdded;
		private bool _favorite;
		private string _contactName;
		private string _contactEmail;
		private string _contactAddress;
		private string _contactZip;
		private string _contactPhone;
		private string _contactWebsite;

		public ViewUtilityViewModel(IUtilityService utilityService, IUserSettingsService userSettingsService, ILocationService locationService, IAuthenticationHelper helper)
		{
			_utilityService = utilityService;
			_userSettingsService = userSettingsService;
			_locationService = locationService;
			_helper = helper;

			// Gives the location selector one entry before GetLocationsAsync replaces the whole
			// collection.
			Locations = new ObservableCollection<Location>
			{
				Location.CreateDefault()
			};

			BaseUnits = new ObservableCollection<string>
			{
				"$/kWh",
				"€/kWh",
				"£/kWh",
				"¥/kWh"
			};

			DemandUnits = new ObservableCollection<string>
			{
				"$/kW/Month",
				"€/kW/Month",
				"£/kW/Month",
				"¥/kW/Month"
			};

			// Initial selections are the default location and the dollar units from the lists
			// above.
			SelectedLocation = Locations.First();
			SelectedBaseUnits = "$/kWh";
			SelectedDemandUnits = "$/kW/Month";

			// Both rates start at DefaultDecimal.UnsetValue rather than zero, and SaveAsync passes
			// that value through unchanged if the user never sets a rate.
			BaseRate = DefaultDecimal.UnsetValue;
			DemandRate = DefaultDecimal.UnsetValue;
		}

		/// <summary>
		/// Locations has no change notification of its own, so GetLocationsAsync raises
		/// PropertyChanged for it explicitly after replacing the collection.
		/// </summary>
		public ObservableCollection<Location> Locations { get; set; }
		public ObservableCollection<string> BaseUnits { get; set; }
		public ObservableCollection<string> DemandUnits { get; set; }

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

		public bool BelranorAdded
		{
			get => _belranorAdded;
			set => Set(ref _belranorAdded, value);
		}

		public bool Favorite
		{
			get => _favorite;
			set => Set(ref _favorite, value);
		}

		public Location SelectedLocation
		{
			get => _selectedLocation;
			set => Set(ref _selectedLocation, value);
		}

		public string SelectedBaseUnits
		{
			get => _selectedBaseUnits;
			set => Set(ref _selectedBaseUnits, value);
		}

		public string SelectedDemandUnits
		{
			get => _selectedDemandUnits;
			set => Set(ref _selectedDemandUnits, value);
		}

		public string ContactName
		{
			get => _contactName;
			set => Set(ref _contactName, value);
		}

		public string ContactEmail
		{
			get => _contactEmail;
			set => Set(ref _contactEmail, value);
		}

		public string ContactAddress
		{
			get => _contactAddress;
			set => Set(ref _contactAddress, value);
		}

		public string ContactZip
		{
			get => _contactZip;
			set => Set(ref _contactZip, value);
		}

		public string ContactPhone
		{
			get => _contactPhone;
			set => Set(ref _contactPhone, value);
		}

		public string ContactWebsite
		{
			get => _contactWebsite;
			set => Set(ref _contactWebsite, value);
		}

		private RelayCommand _loadedCommand;

		/// <summary>
		/// The command is created on first access and reused after that; each execution reloads the
		/// location list.
		/// </summary>
		public RelayCommand LoadedCommand
		{
			get
			{
				return _loadedCommand
					?? (_loadedCommand = new RelayCommand(
					async () =>
					{
						await GetLocationsAsync();
					}));
			}
		}

		public async Task SaveAsync()
		{
			// Step 1: Create a Utility and add Location
			var utility = new Utility
			{
				Id = _utilityId,
				DateCreated = _dateCreated,
				Name = Name,
				City = City,
				BaseRate = BaseRate,
				DemandRate = DemandRate,
				Favorite = Favorite,
				ContactName = ContactName,
				ContactAddress = ContactAddress,
				ContactEmail = ContactEmail,
				ContactZip = ContactZip,
				ContactPhone = ContactPhone,
				ContactWebsite = ContactWebsite
			};

			// The selected location is the only location this method adds, so it relies on Utility
			// to have initialised Locations.
			utility.Locations.Add(SelectedLocation);

			// Step 2: Save utility
			await _utilityService.Save(utility);
		}

		public async Task SaveAndAddToProjectAsync()
		{
			await SaveAsync();
		}

		/// <summary>
		/// Returns without changes when no user profile is cached. Otherwise it reads the user's
		/// region from their settings, fetches that region's locations, sorts them by name and puts
		/// the default first, so fetched [Zeta, Alpha] becomes [default, Alpha, Zeta].
		/// </summary>
		public async Task GetLocationsAsync()
		{
			var currentUser = _helper.GetCachedUserProfile();

			if (currentUser == null)
			{
				return;
			}

			var userSettings = await _userSettingsService.GetUserSettingsByUserProfile(currentUser);
			var locations = await _locationService.GetLocationsForCurrentRegionAsync(userSettings.UserRegion);

			Locations = new ObservableCollection<Location>(locations.OrderBy(l => l.Name));
			Locations.Insert(0, Location.CreateDefault());

			// A selection whose Id is not Guid.Empty is matched by Name in the new list rather
			// than by reference; if no name matches, FirstOrDefault leaves the selection null. A
			// null selection, or one with Guid.Empty as its Id, falls back to the default entry at
			// index 0.
			if (SelectedLocation != null && !SelectedLocation.Id.Equals(Guid.Empty))
			{
				SelectedLocation = Locations.FirstOrDefault(l => l.Name == SelectedLocation.Name);
			}
			else
			{
				SelectedLocation = Locations[0];
			}

			RaisePropertyChanged(nameof(Locations));
		}

		/// <summary>
		/// Loads an existing utility for editing. Only the first of model.Locations is kept, and
		/// the selection becomes null when that list is empty.
		/// </summary>
		public void SetModel(Utility model)
		{
			_utilityId = model.Id;
			_dateCreated = model.DateCreated;
			Name = model.Name;
			City = model.City;
			SelectedLocation = model.Locations.FirstOrDefault();
			BaseRate = model.BaseRate;
			DemandRate = model.DemandRate;
			ContactName = model.ContactName;
			ContactEmail = model.ContactEmail;
			ContactAddress = model.ContactAddress;
			ContactZip = model.ContactZip;
			ContactPhone = model.ContactPhone;
			ContactWebsite = model.ContactWebsite;
		}
	}
}
