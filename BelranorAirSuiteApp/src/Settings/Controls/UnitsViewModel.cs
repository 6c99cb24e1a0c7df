/*
 * Holds the unit and default-utility choices for a settings screen. The constructor fills each
 * dropdown's options from the unit services, LoadUnits copies the cached user settings into the
 * selections, and SetUnitSettings writes the selections back as ids into a UserSettings object.
 * SetUtilities must supply the utility list before LoadUnits, since the default utility is looked
 * up in it. CancelChanges reverts the unit selections to the settings read by the last LoadUnits,
 * so LoadUnits must have run first.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Belranor.AirSuite.App.Settings.Controls
{
    public class UnitsViewModel : ViewModelBase
    {
        #region Private Variables
        /// <summary>
        /// Source of the settings read by LoadUnits; that snapshot is kept in _userSettings for
        /// CancelChanges.
        /// </summary>
        private readonly IUserSettingsCache _userSettingsCache;
        private UserSettings _userSettings;

        private Unit _selectedDistance;
        private Unit _selectedFlow;
        private Unit _selectedPower;
        private Unit _selectedTemperature;
        private Unit _selectedVolume;

        //Loaded Default Dropdown
        private string _selectedLoadedDefault;

        //Default Utility Dropdown
        private Unit _selectedPressure;
        /// <summary>
        /// Null when neither the saved id nor the generic fallback matches an entry in
        /// DefaultUtilities.
        /// </summary>
        private Utility _selectedDefaultUtility;
        /// <summary>
        /// Currency symbol held as free text; LoadUnits falls back to "$" when the saved value is
        /// null.
        /// </summary>
        private string _monetaryUnit;
        #endregion

        /// <summary>
        /// Option lists are copied from each service's AvailableUnits here, while DefaultUtilities
        /// starts empty until SetUtilities replaces it and LoadedDefaults stays empty.
        /// </summary>
        public UnitsViewModel(IUserSettingsCache userSettingsCache, IDistanceUnitService distanceUnitService, IFlowUnitService flowUnitService,
            IPowerUnitService powerUnitService, IMonetaryUnitService monetaryUnitService, IPressureUnitService pressureUnitService, ITemperatureUnitService temperatureUnitService, IVolumeUnitService volumeUnitService)
        {
            _userSettingsCache = userSettingsCache;

            Distances = new ObservableCollection<Unit>(distanceUnitService.AvailableUnits);
            Flows = new ObservableCollection<Unit>(flowUnitService.AvailableUnits);
            Powers = new ObservableCollection<Unit>(powerUnitService.AvailableUnits);
            Temperatures = new ObservableCollection<Unit>(temperatureUnitService.AvailableUnits);
            Volumes = new ObservableCollection<Unit>(volumeUnitService.AvailableUnits);
            LoadedDefaults = new ObservableCollection<string>();

            Pressures = new ObservableCollection<Unit>(pressureUnitService.AvailableUnits);
            DefaultUtilities = new ObservableCollection<Utility>();
            MonetaryUnits = new ObservableCollection<string>(monetaryUnitService.AvailableUnits);
        }

        #region Public Properties
        /// <summary>
        /// Plain auto-properties, so replacing a collection raises no change notification;
        /// SetUtilities raises one by hand for that reason.
        /// </summary>
        public ObservableCollection<Unit> Distances { get; set; }

        public ObservableCollection<Unit> Flows { get; set; }

        public ObservableCollection<Unit> Powers { get; set; }

        public ObservableCollection<Unit> Temperatures { get; set; }

        public ObservableCollection<Unit> Volumes { get; set; }

        public ObservableCollection<string> LoadedDefaults { get; set; }

        public ObservableCollection<Unit> Pressures { get; set; }

        public ObservableCollection<Utility> DefaultUtilities { get; set; }

        public ObservableCollection<string> MonetaryUnits { get; set; }

        /// <summary>
        /// The selection properties use Set, which raises PropertyChanged only when the new value
        /// differs from the stored one.
        /// </summary>
        public Unit SelectedDistance
        {
            get => _selectedDistance;
            set => Set(ref _selectedDistance, value);
        }

        public Unit SelectedFlow
        {
            get => _selectedFlow;
            set => Set(ref _selectedFlow, value);
        }

        public Unit SelectedPower
        {
            get => _selectedPower;
            set => Set(ref _selectedPower, value);
        }

        public Unit SelectedTemperature
        {
            get => _selectedTemperature;
            set => Set(ref _selectedTemperature, value);
        }

        public Unit SelectedVolume
        {
            get => _selectedVolume;
            set => Set(ref _selectedVolume, value);
        }

        public string SelectedLoadedDefault
        {
            get => _selectedLoadedDefault;
            set => Set(ref _selectedLoadedDefault, value);
        }

        public Unit SelectedPressure
        {
            get => _selectedPressure;
            set => Set(ref _selectedPressure, value);
        }

        public Utility SelectedDefaultUtility
        {
            get => _selectedDefaultUtility;
            set => Set(ref _selectedDefaultUtility, value);
        }

        public string MonetaryUnit
        {
            get => _monetaryUnit;
            set => Set(ref _monetaryUnit, value);
        }
        #endregion

        #region Public Methods
        public void LoadUnits()
        {
            // Keeps the snapshot so CancelChanges can later revert to it.
            _userSettings = _userSettingsCache.GetUserSettings();

            SelectedDistance = _userSettings.UserUnitSettings.DistanceUnit;
            SelectedFlow = _userSettings.UserUnitSettings.FlowUnit;
            SelectedPower = _userSettings.UserUnitSettings.PowerUnit;
            SelectedTemperature = _userSettings.UserUnitSettings.TemperatureUnit;
            SelectedVolume = _userSettings.UserUnitSettings.VolumeUnit;
            SelectedPressure = _userSettings.UserUnitSettings.PressureUnit;
            MonetaryUnit = _userSettings.UserUnitSettings.MonetaryUnit ?? "$";

            // Choose the user setting default utility or the generic utility if one is not selected
            Utility defaultUtility = DefaultUtilities.FirstOrDefault(x => x.Id == _userSettings.DefaultUtilityId);

            // The fallback must match all three values: name "Generic", base rate 0.10 and demand
            // rate 0.0. For example, a utility named Generic with a base rate of 0.12 is skipped,
            // and the selection becomes null.
            if (defaultUtility == null)
            {
                defaultUtility = DefaultUtilities.FirstOrDefault(x => x.Name == "Generic" && x.BaseRate == 0.10M && x.DemandRate == 0.0M);
            }

            SelectedDefaultUtility = defaultUtility;
        }

        /// <summary>
        /// Restores the six unit selections from the snapshot taken by LoadUnits; MonetaryUnit and
        /// SelectedDefaultUtility keep their edited values. Requires LoadUnits to have run first,
        /// since it reads the stored _userSettings.
        /// </summary>
        public void CancelChanges()
        {
            SelectedDistance = _userSettings.UserUnitSettings.DistanceUnit;
            SelectedFlow = _userSettings.UserUnitSettings.FlowUnit;
            SelectedPower = _userSettings.UserUnitSettings.PowerUnit;
            SelectedTemperature = _userSettings.UserUnitSettings.TemperatureUnit;
            SelectedVolume = _userSettings.UserUnitSettings.VolumeUnit;
            SelectedPressure = _userSettings.UserUnitSettings.PressureUnit;
        }

        /// <summary>
        /// Writes ids, not Unit objects, into the caller's settings; every selected unit must be
        /// non-null here because its Id is read directly. A null default utility is stored as a
        /// null DefaultUtilityId.
        /// </summary>
        public void SetUnitSettings(UserSettings settings)
        {
            //************* Units Settings ************
            settings.UserUnitSettings.DistanceUnitId = SelectedDistance.Id;
            settings.UserUnitSettings.FlowUnitId = SelectedFlow.Id;
            settings.UserUnitSettings.PowerUnitId = SelectedPower.Id;
            settings.UserUnitSettings.TemperatureUnitId = SelectedTemperature.Id;
            settings.UserUnitSettings.VolumeUnitId = SelectedVolume.Id;
            settings.UserUnitSettings.PressureUnitId = SelectedPressure.Id;
            settings.UserUnitSettings.MonetaryUnit = MonetaryUnit;

            //************* Defaults **************
            settings.DefaultUtilityId = SelectedDefaultUtility?.Id;
        }

        /// <summary>
        /// Replaces the collection instead of filling it, so the explicit notification tells
        /// bindings to pick up the new instance. Call this before LoadUnits so the saved default
        /// utility can be found.
        /// </summary>
        public void SetUtilities(IEnumerable<Utility> utilities)
        {
            DefaultUtilities = new ObservableCollection<Utility>(utilities);
            RaisePropertyChanged(nameof(DefaultUtilities));
        }
        #endregion
    }
}
