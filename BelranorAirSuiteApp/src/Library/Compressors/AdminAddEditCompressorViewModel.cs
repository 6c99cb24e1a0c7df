/*
 * Coordinates the add/edit compressor form through six child view models (core, power, specs,
 * settings, control type, measurement) that fill from and write back to one shared Compressor.
 * SetCompressor must supply that compressor before LoadedCommand runs LoadPage, which fills the
 * lists, applies the compressor's values, loads user settings and primes the uniqueness validator.
 * Events keep the children in step: rated power, capacity and pressure changes are pushed into the
 * measurement view model, and key or control type changes recheck whether the key already exists.
 * A change in any child's validity recomputes CanSave, which gates SaveCommand; saving confirms
 * first, writes the entity, uploads it, syncs and navigates back.
 */
using Autofac;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.ServiceLocation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.LibraryServices;
using Belranor.AirSuite.Service.Sync;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class AdminAddEditCompressorViewModel : ViewModelBase
    {

        private readonly ISyncService _syncService;
        private readonly IAirSuiteClient _airSuiteClient;
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly ICompressorService _compressorService;
        private readonly IManufacturerService _manfService;
        private readonly IUserSettingsService _userSettingsService;
        private readonly IUniqueLibraryCompressorValidator _uniqueLibraryCompressorValidator;
        private readonly IFrameNavigationService _navigationService;
        private Compressor _selectedCompressor;
        private UserSettings _userSettings;

        public AdminAddEditCompressorViewModel(IAuthenticationHelper authenticationHelper,
           ICompressorService compressorService,
           IManufacturerService manfService,
           IUserSettingsService userSettingsService,
           IUniqueLibraryCompressorValidator uniqueLibraryCompressorValidator,
           IFrameNavigationService navigationService,
           IAirSuiteClient airSuiteClient,
           ISyncService syncService
           )
        {
            _authenticationHelper = authenticationHelper;
            _userSettingsService = userSettingsService;
            _uniqueLibraryCompressorValidator = uniqueLibraryCompressorValidator;
            _navigationService = navigationService;
            _airSuiteClient = airSuiteClient;
            _syncService = syncService;
            _compressorService = compressorService;
            _manfService = manfService;
            // Core, specs, settings and control type view models are built here, while power,
            // measurement and the dialog coordinator come from the service locator.
            CoreViewModel = new CompressorCoreViewModel(_compressorService, _manfService);
            PowerViewModel = ServiceLocator.Current.GetInstance<CompressorPowerViewModel>();
            PowerViewModel.RatedUnloadPowerChanged += RatedUnloadPowerChanged;
            PowerViewModel.RatedPackageChanged += RatedPackageChanged;
            SpecsViewModel = new CompressorSpecsViewModel();
            SpecsViewModel.RatedFullLoadCapacityChanged += RatedFullLoadCapacityChanged;
            SpecsViewModel.RatedFullLoadPressureChanged += RatedFullLoadPressureChanged;
            SettingsViewModel = new CompressorSettingsViewModel();
            ControlTypeViewModel = new CompressorControlTypeViewModel(compressorService);
            CoreViewModel.CompressorKeyChanged += CompressorKeyChanged;
            // A key field change and a control type change both run the same uniqueness check,
            // because the control type name is part of the key.
            ControlTypeViewModel.ControlTypeChanged += CompressorKeyChanged;
            MeasurementViewModel = ServiceLocator.Current.GetInstance<CompressorMeasurementViewModel>();
            IsCentrifugal = false;
            // Every child reports validity changes to one handler, so CanSave is recomputed from
            // all six whenever any one of them changes.
            CoreViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            PowerViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            SpecsViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            SettingsViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            ControlTypeViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            MeasurementViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            _dialogCoordinator = ServiceLocator.Current.GetInstance<IDialogCoordinator>();
        }

        public CompressorCoreViewModel CoreViewModel { get; set; }
        public CompressorPowerViewModel PowerViewModel { get; set; }
        public CompressorSpecsViewModel SpecsViewModel { get; set; }
        public CompressorSettingsViewModel SettingsViewModel { get; set; }
        public CompressorControlTypeViewModel ControlTypeViewModel { get; set; }
        public CompressorMeasurementViewModel MeasurementViewModel { get; set; }

        private readonly IDialogCoordinator _dialogCoordinator;
        private BaseMetroDialog _activeDialog;
        public BaseMetroDialog ActiveDialog
        {
            get => _activeDialog;
            set => Set(ref _activeDialog, value);
        }

        /// <summary>
        /// The dialog is not shown while another dialog is already open, and ActiveDialog then
        /// keeps the open one.
        /// </summary>
        public async Task ShowDialogAsync(BaseMetroDialog dialog)
        {
            if (await _dialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(this) != null)
                return;

            ActiveDialog = dialog;
            await _dialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }

        private bool _isSavingInProgress;
        public bool IsSavingInProgress
        {
            get => _isSavingInProgress;
            set => Set(ref _isSavingInProgress, value);
        }

        private bool _isCentrifugal;
        public bool IsCentrifugal
        {
            get => _isCentrifugal;
            set => Set(ref _isCentrifugal, value);
        }

        private bool _isExistingCompressorKey;
        public bool IsExistingCompressorKey
        {
            get => _isExistingCompressorKey;
            set
            {
                // CanSave is recomputed only when the flag really changes, since Set returns false
                // for an equal value.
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
                return _saveCommand ??
                       (_saveCommand = new RelayCommand(async () => await ConfirmLeavingPageAsync(), UpdateCanSave));
            }
        }

        public virtual async Task ConfirmLeavingPageAsync()
        {
            var dialog = new SaveConfirmationDialog();
            var vm = new SaveConfirmationViewModel(_authenticationHelper);
            // Cancel only closes the dialog; Continue closes it first and then runs the save.
            vm.Cancel += async (c, e) =>
            {
                await _dialogCoordinator.HideMetroDialogAsync(vm, dialog);
            };
            vm.Continue += async (c, e) =>
            {
                await _dialogCoordinator.HideMetroDialogAsync(vm, dialog);
                await SaveCompressorAsync();
            };
            dialog.DataContext = vm;

            await ShowDialogAsync(dialog);
            // Waiting for unload keeps the command's task running until the dialog is gone,
            // whichever button closed it.
            await dialog.WaitUntilUnloadedAsync();
        }

        private bool _canSave;
        public bool CanSave
        {
            get => _canSave;
            set
            {
                if (Set(ref _canSave, value))
                {
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool UpdateCanSave()
        {
            // Saving needs every child valid and a key the validator did not flag as existing; for
            // example, all children valid but IsExistingCompressorKey true gives false.
            CanSave = CoreViewModel.IsValid &&
                      PowerViewModel.IsValid &&
                      SpecsViewModel.IsValid &&
                      ControlTypeViewModel.IsValid &&
                      MeasurementViewModel.IsValid &&
                      SettingsViewModel.IsValid &&
                      ControlTypeViewModel.IsValid &&
                      !IsExistingCompressorKey;
            return CanSave;
        }

        public void ChangeType(CompressorType newType)
        {
            // A null type is ignored, leaving IsCentrifugal and the control type as they were.
            if (newType != null)
            {
                IsCentrifugal = newType.IsCentrifugal;
                ControlTypeViewModel.ChangeType(newType);
            }
        }

        public async Task LoadPage()
        {
            // Lists are loaded before the compressor's values are applied, and the validator is
            // initialized before the key check at the end uses it.
            await PopulateInitialLists();
            await GetUserSettings();
            await _uniqueLibraryCompressorValidator.InitializeAsync();
            UpdateIsExistingCompressorKey();
        }

        public async Task GetUserSettings()
        {
            var userProfile = _authenticationHelper.GetCachedUserProfile();
            // With no cached profile, _userSettings is left as it was.
            if (userProfile != null)
            {
                _userSettings = await _userSettingsService.GetUserSettingsByUserProfile(userProfile);
            }
        }

        private async Task PopulateInitialLists()
        {
            await CoreViewModel.PopulateListsIncludingDryers();
            await ControlTypeViewModel.PopulateControlTypes();
            CoreViewModel.PopulateCompressorInfo(_selectedCompressor);
            // The control type is chosen from the stored name together with the type the core view
            // model has just populated, so this must follow the core's PopulateCompressorInfo.
            ControlTypeViewModel.SetControlType(_selectedCompressor.ControlType, CoreViewModel.Type);
            PowerViewModel.PopulateCompressorInfo(_selectedCompressor);
            SpecsViewModel.PopulateCompressorInfo(_selectedCompressor);
            SettingsViewModel.PopulateCompressorInfo(_selectedCompressor);
            ControlTypeViewModel.PopulateCompressorInfo(_selectedCompressor);
            MeasurementViewModel.PopulateCompressorInfo(_selectedCompressor);
        }

        public async Task SaveCompressorAsync()
        {
            try
            {
                IsSavingInProgress = true;
                // The core writes first; then the control type name is copied from the selected
                // item, and a compressor with no owner (an empty UserProfileId) is given the
                // current user settings Id.
                CoreViewModel.UpdateEntity(_selectedCompressor);
                _selectedCompressor.ControlType = ControlTypeViewModel.ControlType.Name;
                if (_selectedCompressor.UserProfileId.Equals(Guid.Empty))
                {
                    _selectedCompressor.UserProfileId = _userSettings.Id;
                }

                PowerViewModel.UpdateEntity(_selectedCompressor);
                SpecsViewModel.UpdateEntity(_selectedCompressor);
                SettingsViewModel.UpdateEntity(_selectedCompressor);
                ControlTypeViewModel.UpdateEntity(_selectedCompressor);
                MeasurementViewModel.UpdateEntity(_selectedCompressor);
                // Only the manufacturer name is sent to the manufacturer service, taken from the
                // compressor after the core has written it.
                var manufacturer = new Manufacturer()
                {
                    Name = _selectedCompressor.Manufacturer,
                };
                await _manfService.Save(manufacturer);

                // The compressor is uploaded through the client before the local sync runs.
                await _airSuiteClient.SaveBelranorAddedCompressorsAsync(_selectedCompressor);

                // A new unit of work and data context are created for this sync and disposed when
                // it ends.
                using (var uow = new UnitOfWork(new BelranorDataContext()))
                {
                    _syncService.SetUnitOfWork(uow);
                    await _syncService.SyncBelranorAddedAsync();
                }
                // Navigation happens only when every step above completed; an exception skips it
                // and propagates to the caller.
                _navigationService.NavigateTo("Compressors");
            }
            finally
            {
                // Runs on success and failure alike, so the busy flag is cleared after every
                // attempt.
                IsSavingInProgress = false;
            }
        }

        public void SetCompressor(Compressor compressor)
        {
            // Only the reference is stored; the children read this same object on load and write
            // into it on save.
            _selectedCompressor = compressor;
        }

        /// <summary>
        /// The four rated-value handlers copy a new rating from the power or specs view model into
        /// the matching measurement field.
        /// </summary>
        private void RatedPackageChanged(object sender, System.EventArgs eventArgs)
        {
            MeasurementViewModel.SetFullLoadPower(PowerViewModel.RatedPackage);
        }

        private void RatedUnloadPowerChanged(object sender, System.EventArgs eventArgs)
        {
            MeasurementViewModel.SetUnloadPower(PowerViewModel.RatedUnloadPower);
        }

        private void RatedFullLoadPressureChanged(object sender, System.EventArgs eventArgs)
        {
            MeasurementViewModel.SetFullLoadPressure(SpecsViewModel.RatedFullLoadPressure);
        }

        private void RatedFullLoadCapacityChanged(object sender, System.EventArgs eventArgs)
        {
            MeasurementViewModel.SetFullLoadFlow(SpecsViewModel.RatedFullLoadCapacity);
        }

        private void CompressorKeyChanged(object sender, System.EventArgs eventArgs)
        {
            UpdateIsExistingCompressorKey();
        }

        private void UpdateIsExistingCompressorKey()
        {
            // Skipped while no control type is selected, for example when key events fire before
            // control types are loaded; LoadPage runs the check again at its end.
            if (ControlTypeViewModel?.ControlType == null)
            {
                return;
            }
            // The key is the model number, manufacturer, type name and control type name, passed
            // together with the compressor's own Id.
            IsExistingCompressorKey = _uniqueLibraryCompressorValidator.GetIsExistingCompressorKey(
                    _selectedCompressor.Id,
                    CoreViewModel.ModelNumber,
                    CoreViewModel.Manufacturer,
                    CoreViewModel.Type.Name,
                    ControlTypeViewModel.ControlType.Name
                   );
        }

        private void ViewModelOnInvalidPropertyCountChanged(object sender, int i)
        {
            // The count is not used; each child's validity is read again.
            UpdateCanSave();
        }
    }
}
