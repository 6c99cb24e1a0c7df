/*
 * Holds display values for a single site. SetSite copies location and climate readings from a
 * Site, keeps its ids and flags, derives summer/winter averages and then raises one change
 * notification covering every property. Averages treat DefaultDecimal.UnsetValue as a marker: if
 * either input carries it, the average carries it too. The properties are plain auto-properties
 * without their own notification, so bound views only refresh through that blanket notification.
 * LoadedCommand fetches the signed-in user's settings asynchronously.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.ApplicationInsights;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using System;
using System.Windows;

namespace Belranor.AirSuite.App.Library
{
    public class ViewSiteViewModel : ViewModelBase
    {
        private readonly IAuthenticationHelper _helper;
        private readonly IUserSettingsService _userSettingsService;
        private UserSettings _userSettings;
        private Site _originalSite;
        private Guid _siteId;
        private Guid _accountId;
        private bool _belranorAdded;
        private bool _favorite;
        private Guid _locationId;
        private RelayCommand _loadedCommand;

        public ViewSiteViewModel(IUserSettingsService userSettingsService, IAuthenticationHelper helper)
        {
            _userSettingsService = userSettingsService;
            _helper = helper;
        }

        /// <summary>
        /// Computed on read with no notification of its own; the view sees a new value only when
        /// all properties are announced as changed.
        /// </summary>
        public bool HasPostalCode => !string.IsNullOrWhiteSpace(PostalCode);

        #region Properties

        public string City { get; set; }

        public string PostalCode { get; set; }

        public string SelectedLocation
        {
            get;
            set;
        }

        public decimal Elevation { get; set; }

        public decimal SummerAmbientTemperature { get; set; }

        public decimal WinterAmbientTemperature { get; set; }

        public decimal AverageTemperature { get; set; }

        public decimal SummerRelativeHumidity { get; set; }

        public decimal WinterRelativeHumidity { get; set; }

        public decimal AverageHumidity { get; set; }

        public string MemoButtonText { get; set; }
        public string Memo { get; set; }
        public int MemoRemainingCount { get; set; }

        #endregion

        #region Calculations and Population

        public void UpdateAverageTemperature()
        {
            // Example: summer 30 and winter 15 give 22.5. decimal.Round uses banker's rounding, so
            // (10.001 + 10.000) / 2 = 10.0005 becomes 10.000.
            AverageTemperature = SummerAmbientTemperature == DefaultDecimal.UnsetValue || WinterAmbientTemperature == DefaultDecimal.UnsetValue
                ? DefaultDecimal.UnsetValue
                : decimal.Round((SummerAmbientTemperature + WinterAmbientTemperature)/2, 3);
        }
        
        public void UpdateAverageHumidity()
        {
            // Same rule as the temperature average: an unset summer or winter humidity makes the
            // average unset, otherwise it is the mean rounded to three places.
            AverageHumidity =
                SummerRelativeHumidity == DefaultDecimal.UnsetValue
                || WinterRelativeHumidity == DefaultDecimal.UnsetValue
                ? DefaultDecimal.UnsetValue
                : decimal.Round((SummerRelativeHumidity + WinterRelativeHumidity) / 2, 3);
        }
        
        /// <summary>
        /// Averages are not recomputed here; the caller must call UpdateAverageTemperature and
        /// UpdateAverageHumidity afterwards, as SetSite does.
        /// </summary>
        public void SetConditions(Site site)
        {
            Elevation = site.Elevation;
            SummerAmbientTemperature = site.SummerAmbientTemperature;
            WinterAmbientTemperature = site.WinterAmbientTemperature;
            SummerRelativeHumidity = site.SummerRelativeHumidity;
            WinterRelativeHumidity = site.WinterRelativeHumidity;
        }

        public void SetLocation(Site site)
        {
            // A site without a Location yields a null name instead of throwing.
            SelectedLocation = site.Location?.Name;
            City = site.City;
            PostalCode = site.PostalCode;
        }
        #endregion

        #region Commands
        public RelayCommand LoadedCommand
        {
            // The command is created once on first access. Its async lambda runs as an async void
            // action, so executing the command does not wait for the settings to load.
            get { return _loadedCommand ?? (_loadedCommand = new RelayCommand(async () =>{await GetUserSettings(); })); }
        }
        #endregion
		/// <summary>
		/// The site must be non-null. Location and conditions are copied before the averages are
		/// computed, because the averages read the copied summer and winter values.
		/// RaisePropertyChanged with an empty name tells WPF bindings that every property changed.
		/// </summary>
		public void SetSite(Site site)
		{
			_originalSite = site;
			_siteId = site.Id;
			SetLocation(site);
			SetConditions(site);

			_accountId = site.UserProfileId;
			_favorite = site.Favorite;
			_belranorAdded = site.BelranorAdded;

			UpdateAverageTemperature();
			UpdateAverageHumidity();
			RaisePropertyChanged(string.Empty);
		}

		public async System.Threading.Tasks.Task GetUserSettings()
		{
			var myProfile = _helper.GetCachedUserProfile();
			// With no cached profile, _userSettings keeps its previous value, which is null if
			// settings were never loaded.
			if (myProfile != null)
			{
				_userSettings = await _userSettingsService.GetUserSettingsByUserProfile(myProfile);
			}
		}
	}
}
