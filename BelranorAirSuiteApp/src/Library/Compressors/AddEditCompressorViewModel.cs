/*
 * Coordinates the add/edit compressor screen by composing six child view models (core, power,
 * specs, settings, control type and measurement) around one Compressor entity. SetCompressor
 * supplies the entity, and LoadPage then fills the lookup lists, pushes the entity into every
 * child, loads the user's settings, initializes the duplicate-key validator and runs the first
 * duplicate check. While the user edits, child events copy rated values from the power and specs
 * panels into the measurement panel and rerun validation whenever a child's invalid-property count
 * or the compressor key changes. SaveCompressorAsync copies every child back into the same entity,
 * saves the manufacturer and then the compressor, logs the activity and navigates away.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.AuthModels.UserActivities;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.LibraryServices;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.App.Library.Compressors
{
    using EventArgs = System.EventArgs;
    public class AddEditCompressorViewModel : ViewModelBase
    {
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly ICompressorService _compressorService;
        private readonly IManufacturerService _manfService;
        private readonly IUserSettingsService _userSettingsService;
        private readonly IUniqueLibraryCompressorValidator _uniqueLibraryCompressorValidator;
        private readonly IFrameNavigationService _navigationService;
        /// <summary>
        /// Entity being added or edited. SetCompressor sets it, and load and save both read and
        /// write it in place, so it must be set before LoadPage runs.
        /// </summary>
        private Compressor _selectedCompressor;
        /// <summary>
        /// Loaded by GetUserSettings. It stays null when no cached user profile exists, and
        /// SaveCompressorAsync reads its Id for compressors that have no owner.
        /// </summary>
        private UserSettings _userSettings;
        private BaseMetroDialog _activeDialog;
        private bool _isSavingInProgress;
        private bool _isCentrifugal;
        private bool _isExistingCompressorKey;

        public AddEditCompressorViewModel(IAuthenticationHelper authenticationHelper,
            ICompressorService compressorService, IManufacturerService manfService,
            IUserSettingsService userSettingsService,
            IUniqueLibraryCompressorValidator uniqueLibraryCompressorValidator, IFrameNavigationService navigationService)
        {
            _authenticationHelper = authenticationHelper;
            _userSettingsService = userSettingsService;
            _uniqueLibraryCompressorValidator = uniqueLibraryCompressorValidator;
            _navigationService = navigationService;
            _compressorService = compressorService;
            _manfService = manfService;
            // The core, specs, settings and control-type panels are constructed here, while the
            // power and measurement panels come from the service locator, so those two are
            // whatever instances the container supplies.
            CoreViewModel = new CompressorCoreViewModel(_compressorService, _manfService);
            PowerViewModel = ServiceLocator.Current.GetInstance<CompressorPowerViewModel>();
            // Edits to rated package and unload power on the power panel are copied into the
            // measurement panel by the relay handlers near the end of this class.
            PowerViewModel.RatedUnloadPowerChanged += RatedUnloadPowerChanged;
            PowerViewModel.RatedPackageChanged += RatedPackageChanged;
            // Type changes on the core panel fan out to the power panel here and to the
            // measurement panel further down.
            CoreViewModel.TypeChanged += PowerViewModel.TypeChanged;
            SpecsViewModel = new CompressorSpecsViewModel();
            SpecsViewModel.RatedFullLoadCapacityChanged += RatedFullLoadCapacityChanged;
            SpecsViewModel.RatedFullLoadPressureChanged += RatedFullLoadPressureChanged;
            SettingsViewModel = new CompressorSettingsViewModel();
            ControlTypeViewModel = new CompressorControlTypeViewModel(compressorService);
            // Both a core key change and a control-type change rerun the duplicate-key check,
            // because the control type name is part of the key.
            CoreViewModel.CompressorKeyChanged += CompressorKeyChanged;
            ControlTypeViewModel.ControlTypeChanged += CompressorKeyChanged;
            MeasurementViewModel = ServiceLocator.Current.GetInstance<CompressorMeasurementViewModel>();
            CoreViewModel.TypeChanged += MeasurementViewModel.TypeChanged;
            IsCentrifugal = false;

            // Every child reports changes in its invalid-property count to one handler, which
            // recomputes CanSave from all the children at once.
            CoreViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            PowerViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            SpecsViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            SettingsViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            ControlTypeViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            MeasurementViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
        }

        public CompressorCoreViewModel CoreViewModel { get; set; }
        public CompressorPowerViewModel PowerViewModel { get; set; }
        public CompressorSpecsViewModel SpecsViewModel { get; set; }
        public CompressorSettingsViewModel SettingsViewModel { get; set; }
        public CompressorControlTypeViewModel ControlTypeViewModel { get; set; }
        public CompressorMeasurementViewModel MeasurementViewModel { get; set; }

        public BaseMetroDialog ActiveDialog
        {
            get { return _activeDialog; }
            set { Set(ref _activeDialog, value); }
        }

        public bool IsSavingInProgress
        {
            get { return _isSavingInProgress; }
            set { Set(ref _isSavingInProgress, value); }
        }

        public bool IsCentrifugal
        {
            get { return _isCentrifugal; }
            set { Set(ref _isCentrifugal, value); }
        }

        public bool IsExistingCompressorKey
        {
            get { return _isExistingCompressorKey; }
            set
            {
                // Set returns true only when the value actually changed, so CanSave is recomputed
                // only when the duplicate flag flips.
                if (Set(ref _isExistingCompressorKey, value))
                {
                    UpdateCanSave();
                }
            }
        }

        private RelayCommand _loadedCommand;

        public RelayCommand LoadedCommand
        {
            get
            {
                return _loadedCommand ??
                       (_loadedCommand = new RelayCommand(async () => await LoadPage()));
            }
        }

        private RelayCommand _saveCommand;

        public RelayCommand SaveCommand
        {
            get
            {
                // The can-execute predicate itself calls UpdateCanSave, so each query refreshes
                // CanSave. If that changes the value, CanSave raises CanExecuteChanged, and the
                // requery that follows finds no further change and stops.
                return _saveCommand ?? (_saveCommand = new RelayCommand(async () => await SaveCompressorAsync(), () => UpdateCanSave()));
            }
        }

        private bool _canSave;

        public bool CanSave
        {
            get { return _canSave; }
            set
            {
                if (Set(ref _canSave, value))
                {
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Saving is allowed only when every child panel reports IsValid and the current key does
        /// not match an existing library compressor. The result is stored in CanSave and returned.
        /// For example, all panels valid but IsExistingCompressorKey true gives false.
        /// </summary>
        public bool UpdateCanSave()
        {
            var viewModel = CoreViewModel.IsValid;
            if (!PowerViewModel.IsValid)
            {
                viewModel = false;
            }
            if (!SpecsViewModel.IsValid)
            {
                viewModel = false;
            }
            if (!ControlTypeViewModel.IsValid)
            {
                viewModel = false;
            }
            if (!MeasurementViewModel.IsValid)
            {
                viewModel = false;
            }
            if (!SettingsViewModel.IsValid)
            {
                viewModel = false;
            }
            if (!ControlTypeViewModel.IsValid)
            {
                viewModel = false;
            }
            if (IsExistingCompressorKey)
            {
                viewModel = false;
            }

            CanSave = viewModel;

            return CanSave;

        }

        /// <summary>
        /// A null type is ignored. Otherwise the centrifugal flag and the control-type panel both
        /// follow the new type.
        /// </summary>
        public void ChangeType(CompressorType newType)
        {
            if (newType == null)
            {
                return;
            }

            IsCentrifugal = newType.IsCentrifugal;
            ControlTypeViewModel.ChangeType(newType);
        }

        /// <summary>
        /// Order matters here. The lists must exist before the entity is pushed into the panels,
        /// and the validator is initialized before the first duplicate-key check reads from it.
        /// </summary>
        public async Task LoadPage()
        {

            await PopulateInitialLists();
            await GetUserSettings();
            await _uniqueLibraryCompressorValidator.InitializeAsync();
            UpdateIsExistingCompressorKey();
        }

        public async Task GetUserSettings()
        {
            // Without a cached profile, the settings are not loaded and _userSettings keeps its
            // previous value.
            var user = _authenticationHelper.GetCachedUserProfile();

            if (user != null)
            {
                _userSettings = await _userSettingsService.GetUserSettingsByUserProfile(user);
            }
        }

        private async Task PopulateInitialLists()
        {
            // A compressor whose Type string is exactly "Dryer" gets lists that include dryers;
            // any other value, including null, gets the normal lists. This line dereferences
            // _selectedCompressor, so SetCompressor must have been called first.
            if (_selectedCompressor.Type == "Dryer")
                await CoreViewModel.PopulateListsIncludingDryers();
            else
                await CoreViewModel.PopulateLists();
 
            await ControlTypeViewModel.PopulateControlTypes();

            // The core panel is populated before SetControlType because SetControlType reads
            // CoreViewModel.Type.
            CoreViewModel.PopulateCompressorInfo(_selectedCompressor);
            ControlTypeViewModel.SetControlType(_selectedCompressor.ControlType, CoreViewModel.Type);
            PowerViewModel.PopulateCompressorInfo(_selectedCompressor);
            SpecsViewModel.PopulateCompressorInfo(_selectedCompressor);
            SettingsViewModel.PopulateCompressorInfo(_selectedCompressor);
            ControlTypeViewModel.PopulateCompressorInfo(_selectedCompressor);
            MeasurementViewModel.PopulateCompressorInfo(_selectedCompressor);
            // Dryer slope changes on the measurement panel are forwarded to the power panel. This
            // subscription is added each time this method runs.
            MeasurementViewModel.DryerSlopeChanged += PowerViewModel.MeasurementViewModelOnDryerSlopeChanged;
        }

        public async Task SaveCompressorAsync()
        {
            try
            {
                // The flag stays raised for the whole save and is cleared in finally, so it resets
                // even when a save call throws. The exception itself is not caught here.
                IsSavingInProgress = true;
                CoreViewModel.UpdateEntity(_selectedCompressor);

                // Reads the selected control type's name, so a control type must be selected
                // before saving.
                _selectedCompressor.ControlType = ControlTypeViewModel.ControlType.Name;

                // Only a compressor whose UserProfileId is the empty Guid is assigned the current
                // user's settings Id; an existing owner is kept.
                if (_selectedCompressor.UserProfileId.Equals(Guid.Empty))
                {
                    _selectedCompressor.UserProfileId = _userSettings.Id;
                }


                PowerViewModel.UpdateEntity(_selectedCompressor);
                SpecsViewModel.UpdateEntity(_selectedCompressor);
                SettingsViewModel.UpdateEntity(_selectedCompressor);
                ControlTypeViewModel.UpdateEntity(_selectedCompressor);
                MeasurementViewModel.UpdateEntity(_selectedCompressor);

                // A Manufacturer carrying only the compressor's manufacturer name is saved before
                // the compressor itself.
                var manufacturer = new Manufacturer { Name = _selectedCompressor.Manufacturer };
                await _manfService.Save(manufacturer);
                await _compressorService.Save(_selectedCompressor);

                // The activity entry is recorded with the compressor's Id after the compressor is
                // saved. Navigation to "Compressors" happens only if every step above completed
                // without throwing.
                await ServiceLocator.Current.GetInstance<IUserActivityService>().AddEventAsync(new SaveCompressorUserActivity(), _selectedCompressor.Id);
                _navigationService.NavigateTo("Compressors");
            }
            finally
            {
                IsSavingInProgress = false;
            }
        }

        /// <summary>
        /// Must be called before LoadPage or SaveCompressorAsync. The entity is held by reference
        /// and edited in place.
        /// </summary>
        public void SetCompressor(Compressor compressor)
        {
            _selectedCompressor = compressor;
        }

        /// <summary>
        /// This handler and the three after it each push a new rated value from the power or specs
        /// panel into the matching figure on the measurement panel.
        /// </summary>
        private void RatedPackageChanged(object sender, EventArgs eventArgs)
        {
            MeasurementViewModel.SetFullLoadPower(PowerViewModel.RatedPackage);
        }

        private void RatedUnloadPowerChanged(object sender, EventArgs eventArgs)
        {
            MeasurementViewModel.SetUnloadPower(PowerViewModel.RatedUnloadPower);
        }

        private void RatedFullLoadPressureChanged(object sender, EventArgs eventArgs)
        {
            MeasurementViewModel.SetFullLoadPressure(SpecsViewModel.RatedFullLoadPressure);
        }

        private void RatedFullLoadCapacityChanged(object sender, EventArgs eventArgs)
        {
            MeasurementViewModel.SetFullLoadFlow(SpecsViewModel.RatedFullLoadCapacity);
        }

        private void CompressorKeyChanged(object sender, EventArgs eventArgs)
        {          
            UpdateIsExistingCompressorKey();
        }

        /// <summary>
        /// Skipped until a control type is selected, because the key includes its name. The key is
        /// the model number, manufacturer, type name and control type name, checked together with
        /// the compressor's Id.
        /// </summary>
        private void UpdateIsExistingCompressorKey()
        {
            if (ControlTypeViewModel?.ControlType == null)
            {
                return;
            }

            IsExistingCompressorKey = _uniqueLibraryCompressorValidator.GetIsExistingCompressorKey(_selectedCompressor.Id,
                CoreViewModel.ModelNumber, CoreViewModel.Manufacturer, CoreViewModel.Type.Name,
                ControlTypeViewModel.ControlType.Name);
        }

        /// <summary>
        /// The reported count is ignored; validity is recomputed from all the panels.
        /// </summary>
        private void ViewModelOnInvalidPropertyCountChanged(object sender, int i)
        {
            UpdateCanSave();
        }
    }
}
