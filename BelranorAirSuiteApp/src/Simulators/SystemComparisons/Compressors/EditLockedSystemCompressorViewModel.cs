/*
 * Edits an existing SystemCompressor by spreading it across eight child view models (core data,
 * power, specs, control type, measurement, curve type, CAGI view and cost), then writing their
 * values back into that same compressor when the user saves. The host calls
 * PopulateInitialListsAsync, then SetExistingCompressor, and listens for SaveCompressor or
 * CancelCompressor. Validity events from the core and cost children recompute CanSave. Key changes
 * in the core child re-query the library validator. Together these decide whether saving to the
 * project alone, or to both the project and the library, is enabled.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Controls.Library.Compressors;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.LibraryServices;
using System;
using System.Threading.Tasks;
using Compressor = Belranor.AirSuite.Core.LibraryModels.Compressor;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Compressors
{
    public class EditLockedSystemCompressorViewModel : ViewModelBase
    {
        /// <summary>
        /// Set only by SetExistingCompressor, and GetSystemCompressor writes the edited values into
        /// this same instance. It stays null until that call, so a save before then would throw a
        /// NullReferenceException.
        /// </summary>
        private SystemCompressor _systemCompressor;
        private readonly IUserSettingsCache _settingsCache;
        private readonly ICompressorService _compressorService;
        private readonly IAuthenticationHelper _helper;
        private readonly IUniqueLibraryCompressorValidator _uniqueLibraryCompressorValidator;
        private bool _isCentrifugal;
        /// <summary>
        /// True when the validator reports a library entry with the same model number,
        /// manufacturer, type name and control type name; it blocks only the library save, not the
        /// project save.
        /// </summary>
        private bool _isExistingCompressorKey;

        public EditLockedSystemCompressorViewModel(IUserSettingsCache settingsCache, ICompressorService compressorService, IAuthenticationHelper helper, IUniqueLibraryCompressorValidator uniqueLibraryCompressorValidator)
        {
            _settingsCache = settingsCache;
            _compressorService = compressorService;
            _helper = helper;
            _uniqueLibraryCompressorValidator = uniqueLibraryCompressorValidator;
            // The children come from the service locator, except SpecsViewModel, which is
            // constructed directly here.
            CoreViewModel = ServiceLocator.Current.GetInstance<CompressorCoreViewModel>();
            PowerViewModel = ServiceLocator.Current.GetInstance<CompressorPowerViewModel>();
            SpecsViewModel = new CompressorSystemSpecsViewModel();
            ControlTypeViewModel = ServiceLocator.Current.GetInstance<CompressorControlTypeViewModel>();
            MeasurementViewModel = ServiceLocator.Current.GetInstance<CompressorMeasurementViewModel>();
            CurveTypeViewModel = ServiceLocator.Current.GetInstance<CompressorCurveTypeViewModel>();
            CompressorViewCagiViewModel = ServiceLocator.Current.GetInstance<CompressorViewCagiViewModel>();
            CompressorCostViewModel = ServiceLocator.Current.GetInstance<CompressorCostViewModel>();
            // Only the cost and core children report validity changes, and each change re-runs
            // CanSaveToProject so that both save commands refresh.
            CompressorCostViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            CoreViewModel.CompressorKeyChanged += CompressorKeyChanged;
            CoreViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

            // The backing field already defaults to false, so Set reports no change and nothing is
            // pushed to the power or specs children here.
            IsCentrifugal = false;
        }

        #region PublicProperties

        public CompressorCoreViewModel CoreViewModel { get; set; }
        public CompressorPowerViewModel PowerViewModel { get; set; }
        public CompressorSystemSpecsViewModel SpecsViewModel { get; set; }
        public CompressorControlTypeViewModel ControlTypeViewModel { get; set; }
        public CompressorMeasurementViewModel MeasurementViewModel { get; set; }
        public CompressorCurveTypeViewModel CurveTypeViewModel { get; set; }
        public CompressorViewCagiViewModel CompressorViewCagiViewModel { get; set; }
        public CompressorCostViewModel CompressorCostViewModel { get; set; }

        public bool IsCentrifugal
        {
            get { return _isCentrifugal; }
            set
            {
                // Values are pushed to the power and specs children only on a real change, keeping
                // them in step with the selected type.
                if (Set(ref _isCentrifugal, value)) {
                    PowerViewModel.IsCentrifugal = _isCentrifugal;
                    SpecsViewModel.IsCentrifugal = _isCentrifugal;
                }
            }
        }

        public bool IsExistingCompressorKey
        {
            get { return _isExistingCompressorKey; }
            set
            {
                if (Set(ref _isExistingCompressorKey, value))
                {
                    SaveToProjectAndLibraryCommand.RaiseCanExecuteChanged();
                }
            }
        }
        #endregion PublicProperties

        #region Events
        public event EventHandler<SystemCompressor> SaveCompressor;
        public event EventHandler CancelCompressor;
        #endregion Events

        #region SaveCompressorCommand

        private RelayCommand _saveToProjectCommand;
        public RelayCommand SaveToProjectCommand
        {
            // Created lazily on first access, with CanSaveToProject serving as its CanExecute
            // check.
            get { return _saveToProjectCommand ?? (_saveToProjectCommand = new RelayCommand(SaveToProject, CanSaveToProject)); }
        }

        private void SaveToProject()
        {
            // Collects the edited values into the held compressor and hands that same instance to
            // the SaveCompressor listeners.
            var systemCompressor = GetSystemCompressor();
            OnSaveCompressor(systemCompressor);
        }

        private bool _canSave;
        public bool CanSave
        {
            get { return _canSave; }
            set
            {
                // Both commands read this flag, so each change makes both re-evaluate whether they
                // can run.
                if (Set(ref _canSave, value))
                {
                    SaveToProjectCommand.RaiseCanExecuteChanged();
                    SaveToProjectAndLibraryCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// True only when the core and cost children are both valid; for example, a valid core with
        /// an invalid cost gives false. The result is also stored in CanSave, so a CanExecute query
        /// can itself raise CanExecuteChanged when the result flips.
        /// </summary>
        public bool CanSaveToProject()
        {
            var canSaveToProject = CoreViewModel.IsValid;

            if (!CompressorCostViewModel.IsValid)
            {
                canSaveToProject = false;
            }

            CanSave = canSaveToProject;
            return CanSave;
        }

        /// <summary>
        /// Reads the stored CanSave instead of re-checking the children, so it is only as current
        /// as the last CanSaveToProject call. An existing library key blocks it even when the data
        /// is valid.
        /// </summary>
        public bool CanSaveToLibrary()
        {
            return CanSave && !IsExistingCompressorKey;
        }

        private RelayCommand _saveToProjectAndLibraryCommand;
        public RelayCommand SaveToProjectAndLibraryCommand
        {
            // RelayCommand takes a synchronous action, so the async lambda runs without the
            // command awaiting it.
            get { return _saveToProjectAndLibraryCommand ?? (_saveToProjectAndLibraryCommand = new RelayCommand(async () => await SaveToProjectAndLibraryAsync(), CanSaveToLibrary)); }
        }

        private async Task SaveToProjectAndLibraryAsync()
        {
            // The library copy is saved and awaited first, and only then is the project save
            // raised; GetSystemCompressor runs again for that second step.
            await SaveToLibraryAsync();
            SaveToProject();
        }

        #endregion SaveCompressorCommand

        #region CancelCommand

        private RelayCommand _cancelCommand;
        public RelayCommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(Cancel)); }
        }

        private void Cancel()
        {
            OnCancelCompressor();
        }

        #endregion CancelCommand

        #region PublicMethods

        public async Task PopulateInitialListsAsync()
        {
            // These steps are awaited one after another. The last one initializes the validator
            // that the key checks in SetCompressor and CompressorKeyChanged query.
            await CoreViewModel.PopulateLists();
            await ControlTypeViewModel.PopulateControlTypes();
            await _uniqueLibraryCompressorValidator.InitializeAsync();
        }

        public void SetExistingCompressor(SystemCompressor compressor)
        {
            // This must come first, because later saves write into this instance.
            _systemCompressor = compressor;
            // The name is set here, before SetCompressor turns ShowName on. Cost and specs are
            // filled only in this method, since SetCompressor takes a plain ICompressor.
            CoreViewModel.CompressorName = compressor.Name;
            SetCompressor(compressor);
            CompressorCostViewModel.PopulateCompressorInfo(compressor);
            SpecsViewModel.PopulateCompressorInfo(compressor);
        }

        public void SetCompressor(ICompressor compressor)
        {
            // Power inputs are cleared first so that values left over from a previous compressor
            // do not carry into this one.
            PowerViewModel.ResetPowerInputs();
            CoreViewModel.PopulateCompressorInfo(compressor);
            CoreViewModel.ShowName = true;
            // Relies on CoreViewModel.Type having just been filled by PopulateCompressorInfo on
            // the line above.
            ControlTypeViewModel.SetControlType(compressor.ControlType, CoreViewModel.Type);
            CompressorViewCagiViewModel.PopulateCompressorInfo(compressor);
            MeasurementViewModel.PopulateCompressorInfo(compressor);
            CurveTypeViewModel.PopulateCompressorInfo(compressor);
            PowerViewModel.PopulateCompressorInfo(compressor);
            ControlTypeViewModel.PopulateCompressorInfo(compressor);
            // The key and validity are recomputed last, after every child holds the new data.
            UpdateIsExistingCompressorKey();
            CanSaveToProject();
        }

        public void ChangeType(CompressorType newType)
        {
            // A null type is ignored, leaving IsCentrifugal and the children unchanged.
            if (newType != null)
            {
                IsCentrifugal = newType.IsCentrifugal;
                ControlTypeViewModel.ChangeType(newType);
                PowerViewModel.ChangeType(newType);
            }
        }

        public void ChangeControlType(CompressorControlType controlType)
        {
            PowerViewModel.ChangeControlType(controlType);
        }

        public SystemCompressor GetSystemCompressor()
        {
            // Mutates and returns the held instance rather than a copy, so SaveCompressor
            // listeners receive the object that was passed to SetExistingCompressor. Type and
            // control type are stored by Name, so both selections must be non-null.
            _systemCompressor.Name = CoreViewModel.CompressorName;
            _systemCompressor.Manufacturer = CoreViewModel.Manufacturer;
            _systemCompressor.ModelNumber = CoreViewModel.ModelNumber;
            _systemCompressor.Type = CoreViewModel.Type.Name;
            _systemCompressor.Stages = CoreViewModel.StageCount;
            _systemCompressor.ControlType = ControlTypeViewModel.ControlType.Name;
            _systemCompressor.NominalHp = PowerViewModel.NominalPower;
            // The measurement and curve children write their own fields straight onto the entity.
            MeasurementViewModel.UpdateEntity(_systemCompressor);
            CurveTypeViewModel.UpdateEntity(_systemCompressor);

            _systemCompressor.CompressorSpecs.RatedFullLoadPressure = SpecsViewModel.RatedFullLoadPressure;
            _systemCompressor.CompressorSpecs.RatedFullLoadCapacity = SpecsViewModel.RatedFullLoadCapacity;
            _systemCompressor.CompressorSpecs.AuxPower = PowerViewModel.AuxPower;
            _systemCompressor.CompressorSpecs.MainMotorEfficiency = PowerViewModel.MainMotorEfficiency;
            _systemCompressor.CompressorSpecs.FanMotorEfficiency = PowerViewModel.FanMotorEfficiency;
            _systemCompressor.CompressorSpecs.RatedPackage = PowerViewModel.RatedPackage;
            _systemCompressor.CompressorSpecs.RatedUnloadPower = PowerViewModel.RatedUnloadPower;
            _systemCompressor.CompressorSpecs.RatedFullLoadAirendPower = PowerViewModel.RatedFullLoadAirendPower;
            _systemCompressor.CompressorSpecs.RatedUnloadPercent = PowerViewModel.RatedUnloadPercent;
            _systemCompressor.CompressorSpecs.IsKnownRatedPackage = PowerViewModel.IsKnownRatedPackage;
            _systemCompressor.InstallationCost = CompressorCostViewModel.InstallationCost;
            _systemCompressor.EquipmentCost = CompressorCostViewModel.EquipmentCost;
            _systemCompressor.AnnualMaintenanceCost = CompressorCostViewModel.AnnualMaintenanceCost;
            _systemCompressor.OtherAnnualCost = CompressorCostViewModel.OtherAnnualCost;

            return _systemCompressor;
        }

        public async Task SaveToLibraryAsync()
        {
            var currentProfile = _helper.GetCachedUserProfile();
            // The library save sends a Compressor copy of the edited system compressor, tagged
            // with the cached profile's Id, rather than the system compressor itself.
            Compressor compressor = GetSystemCompressor().CopyAsLibraryCompressor();
            compressor.UserProfileId = currentProfile.Id;
            await _compressorService.Save(compressor);
        }

        private void UpdateIsExistingCompressorKey()
        {
            // Without a selected control type the lookup cannot be built, so the previous
            // IsExistingCompressorKey value is kept.
            if (ControlTypeViewModel?.ControlType == null)
            {
                return;
            }

            IsExistingCompressorKey = _uniqueLibraryCompressorValidator
                .GetIsExistingCompressorKey(Guid.Empty, CoreViewModel.ModelNumber, CoreViewModel.Manufacturer, CoreViewModel.Type.Name, ControlTypeViewModel.ControlType.Name);
        }
        #endregion

        #region EventHandlers

        protected virtual void OnSaveCompressor(SystemCompressor e)
        {
            SaveCompressor?.Invoke(this, e);
        }

        protected virtual void OnCancelCompressor()
        {
            CancelCompressor?.Invoke(this, System.EventArgs.Empty);
        }

        private void CompressorKeyChanged(object sender, System.EventArgs eventArgs)
        {
            UpdateIsExistingCompressorKey();
        }
        #endregion EventHandlers

        private void ViewModelOnInvalidPropertyCountChanged(object sender, int i)
        {
            // The reported count is ignored; any change simply re-runs the full validity check.
            CanSaveToProject();
        }
    }
}
