/*
 * Edits one system compressor by spreading its data over nine child view models and collecting it
 * back into the same SystemCompressor entity on save. The constructor wires the children's events
 * so that edits in one panel reach the others, and any change in a panel's invalid-property count
 * reruns CanSaveToProject. Callers load the lists with PopulateInitialListsAsync and hand over the
 * entity with SetExistingCompressor; GetSystemCompressor then writes into that stored instance.
 * Saving raises SaveCompressor with the entity, and cancelling raises CancelCompressor. The
 * library save also asks the uniqueness validator whether the manufacturer, model, type and
 * control type key is already taken.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Threading.Tasks;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Controls.Library.Compressors;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.LibraryServices;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Compressors
{
    using EventArgs = System.EventArgs;
    public class EditSystemCompressorViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Set only by SetExistingCompressor; GetSystemCompressor mutates and returns this very
        /// instance, so it is null until then and any save before it would fail.
        /// </summary>
        private SystemCompressor _systemCompressor;
        private readonly IUserSettingsCache _settingsCache;
        private readonly ICompressorService _compressorService;
        private readonly IAuthenticationHelper _helper;
        private readonly IUniqueLibraryCompressorValidator _uniqueLibraryCompressorValidator;

        private bool _isCentrifugal;
        /// <summary>
        /// Result of the last uniqueness lookup; when true, the save-to-library command cannot run
        /// even if every panel is valid.
        /// </summary>
        private bool _isExistingCompressorKey;

        #endregion

        #region ViewModels

        public CompressorCoreViewModel CoreViewModel { get; set; }
        public CompressorPowerViewModel PowerViewModel { get; set; }
        public CompressorSystemSpecsViewModel SpecsViewModel { get; set; }
        public CompressorControlTypeViewModel ControlTypeViewModel { get; set; }
        public CompressorMeasurementViewModel MeasurementViewModel { get; set; }
        public CompressorCurveTypeViewModel CurveTypeViewModel { get; set; }
        public CompressorViewCagiViewModel CompressorViewCagiViewModel { get; set; }
        public CompressorCostViewModel CompressorCostViewModel { get; set; }
        public CompressorSettingsViewModel CompressorSettingsViewModel { get; set; }

        #endregion

        public EditSystemCompressorViewModel(IUserSettingsCache settingsCache, ICompressorService compressorService,
            IAuthenticationHelper helper, IUniqueLibraryCompressorValidator uniqueLibraryCompressorValidator)
        {
            _settingsCache = settingsCache;
            _compressorService = compressorService;
            _helper = helper;
            _uniqueLibraryCompressorValidator = uniqueLibraryCompressorValidator;

            CoreViewModel = ServiceLocator.Current.GetInstance<CompressorCoreViewModel>();
            PowerViewModel = ServiceLocator.Current.GetInstance<CompressorPowerViewModel>();
            SpecsViewModel = new CompressorSystemSpecsViewModel();
            ControlTypeViewModel = ServiceLocator.Current.GetInstance<CompressorControlTypeViewModel>();
            MeasurementViewModel = ServiceLocator.Current.GetInstance<CompressorMeasurementViewModel>();
            CurveTypeViewModel = ServiceLocator.Current.GetInstance<CompressorCurveTypeViewModel>();
            CompressorViewCagiViewModel = ServiceLocator.Current.GetInstance<CompressorViewCagiViewModel>();
            CompressorCostViewModel = ServiceLocator.Current.GetInstance<CompressorCostViewModel>();
            CompressorSettingsViewModel = ServiceLocator.Current.GetInstance<CompressorSettingsViewModel>();

            // The core fields and the control type both form part of the library uniqueness key,
            // so a change to either reruns the same lookup.
            CoreViewModel.CompressorKeyChanged += CompressorKeyChanged;
            // CompressorViewCagiViewModel is never subscribed here and is not checked in
            // CanSaveToProject, so it has no say in whether saving is allowed.
            CoreViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

            ControlTypeViewModel.ControlTypeChanged += CompressorKeyChanged;
            ControlTypeViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

            MeasurementViewModel.HasCustomCurveChanged += HasCustomCurveChanged;
            MeasurementViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

            CurveTypeViewModel.HasCagiCurveChanged += HasCagiCurveChanged;
            CurveTypeViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

            // Rated power values typed in the power panel are pushed into the measurement panel,
            // so its full-load and unload points follow them.
            PowerViewModel.RatedUnloadPowerChanged += RatedUnloadPowerChanged;
            PowerViewModel.RatedPackageChanged += RatedPackageChanged;
            
            PowerViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

            SpecsViewModel.RatedFullLoadCapacityChanged += RatedFullLoadCapacityChanged;
            SpecsViewModel.RatedFullLoadPressureChanged += RatedFullLoadPressureChanged;
            SpecsViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            CompressorSettingsViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
            
            CompressorCostViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;

            // The field already defaults to false, so Set reports no change and the power and
            // specs panels are not updated by this line.
            IsCentrifugal = false;
        }

        #region Events

        /// <summary>
        /// The payload is the stored _systemCompressor reference after GetSystemCompressor has
        /// written into it, not a copy.
        /// </summary>
        public event EventHandler<SystemCompressor> SaveCompressor;
        public event EventHandler CancelCompressor;

        #endregion

        public bool IsCentrifugal
        {
            get => _isCentrifugal;

            set
            {
                // Pushes the flag to the children only on a real change, so setting the same value
                // again leaves them alone.
                if (Set(ref _isCentrifugal, value))
                {
                    PowerViewModel.IsCentrifugal = _isCentrifugal;
                    SpecsViewModel.IsCentrifugal = _isCentrifugal;
                }
            }
        }

        public bool IsExistingCompressorKey
        {
            get => _isExistingCompressorKey;

            set
            {
                // Only the library command depends on this flag, so only its CanExecute state is
                // refreshed.
                if (Set(ref _isExistingCompressorKey, value))
                {
                    SaveToProjectAndLibraryCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #region Save with Buttons

        RelayCommand _saveToProjectCommand;
        /// <summary>
        /// Created on first access; because CanSaveToProject is its CanExecute, each CanExecute
        /// query reruns the full validation and may update CanSave.
        /// </summary>
        public RelayCommand SaveToProjectCommand => _saveToProjectCommand ?? (_saveToProjectCommand = new RelayCommand(
                                                        SaveToProject, CanSaveToProject));
        private void SaveToProject()
        {
            var compressor = GetSystemCompressor();

            OnSaveCompressor(compressor);
        }

        /// <summary>
        /// Cached result of the last CanSaveToProject run; CanSaveToLibrary reads this instead of
        /// validating again.
        /// </summary>
        private bool _canSave;
        public bool CanSave
        {
            get => _canSave;

            set
            {
                // A re-query of the commands triggered here sets the same value again, and Set
                // then returns false, so the refresh does not loop.
                if (Set(ref _canSave, value))
                {
                    SaveToProjectCommand.RaiseCanExecuteChanged();
                    SaveToProjectAndLibraryCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Checks all eight panels without stopping early; for example, if only the cost panel is
        /// invalid, canSave starts true from the core panel and ends false.
        /// </summary>
        public bool CanSaveToProject()
        {
            var canSave = CoreViewModel.IsValid;

            if (!PowerViewModel.IsValid)
            {
                canSave = false;
            }

            if (!SpecsViewModel.IsValid)
            {
                canSave = false;
            }

            if (!ControlTypeViewModel.IsValid)
            {
                canSave = false;
            }

            if (!MeasurementViewModel.IsValid)
            {
                canSave = false;
            }

            if (!CurveTypeViewModel.IsValid)
            {
                canSave = false;
            }

            if (!CompressorSettingsViewModel.IsValid)
            {
                canSave = false;
            }

            if (!CompressorCostViewModel.IsValid)
            {
                canSave = false;
            }

            CanSave = canSave;
            return CanSave;
        }

        public bool CanSaveToLibrary()
        {
            // Relies on the cached CanSave, so its answer is only as fresh as the last validation;
            // a fully valid form whose key already exists returns false.
            return CanSave && !IsExistingCompressorKey;
        }

        RelayCommand _saveToProjectAndLibraryCommand;
        /// <summary>
        /// The command's action starts the asynchronous save without anyone awaiting it, and
        /// CanSaveToLibrary gates it.
        /// </summary>
        public RelayCommand SaveToProjectAndLibraryCommand => _saveToProjectAndLibraryCommand ??
                                                              (_saveToProjectAndLibraryCommand = new RelayCommand(
                                                                  async () =>
                                                                  {
                                                                      await SaveToProjectAndLibraryAsync();
                                                                  }, CanSaveToLibrary));

        private async Task SaveToProjectAndLibraryAsync()
        {
            // The library copy is saved first; if that save throws, SaveToProject never runs and
            // SaveCompressor is not raised.
            await SaveToLibraryAsync();
            SaveToProject();
        }

        RelayCommand _cancelCommand;
        /// <summary>
        /// No CanExecute is given, so cancel is available whatever the validation state.
        /// </summary>
        public RelayCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(Cancel));

        private void Cancel()
        {
            OnCancelCompressor();
        }

        #endregion

        /// <summary>
        /// Each step is awaited in turn: the core lists first, then the control types, and the
        /// uniqueness validator last.
        /// </summary>
        public async Task PopulateInitialListsAsync()
        {
            await CoreViewModel.PopulateLists();
            await ControlTypeViewModel.PopulateControlTypes();
            await _uniqueLibraryCompressorValidator.InitializeAsync();
        }

        public void SetExistingCompressor(SystemCompressor compressor)
        {
            // Stored before anything else, because GetSystemCompressor writes the edited values
            // back into this object.
            _systemCompressor = compressor;

            // SetCompressor fills only what ICompressor offers; the name, specs, settings and
            // costs that belong to a system compressor are set afterwards, so validation runs once
            // more at the end.
            SetCompressor(compressor);

            CoreViewModel.CompressorName = compressor.Name;

            SpecsViewModel.PopulateCompressorInfo(compressor);
            CompressorSettingsViewModel.PopulateCompressorInfo(compressor);
            CompressorCostViewModel.PopulateCompressorInfo(compressor);
            CanSaveToProject();
        }

        public void SetCompressor(ICompressor compressor)
        {
            // Clears earlier power inputs so that values from a previously loaded compressor do
            // not survive into this one.
            PowerViewModel.ResetPowerInputs();

            CoreViewModel.PopulateCompressorInfo(compressor);
            CoreViewModel.ShowName = true;

            // Reads CoreViewModel.Type, so the core panel has to be filled first, as the line
            // above does.
            ControlTypeViewModel.SetControlType(compressor.ControlType, CoreViewModel.Type);

            CompressorViewCagiViewModel.PopulateCompressorInfo(compressor);
            MeasurementViewModel.PopulateCompressorInfo(compressor);

            CurveTypeViewModel.PopulateCompressorInfo(compressor);
            PowerViewModel.PopulateCompressorInfo(compressor);
            ControlTypeViewModel.PopulateCompressorInfo(compressor);

            // Runs after the core and control type panels hold the new values, because the key is
            // built from both.
            UpdateIsExistingCompressorKey();
            CanSaveToProject();
        }

        public void ChangeType(CompressorType newType)
        {
            // A null type is ignored and leaves every panel unchanged.
            if (newType != null)
            {
                // Set before the children change type, so the power and specs panels already hold
                // the centrifugal flag when the power panel applies the new type.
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
            // Writes into the stored entity rather than a new object; CoreViewModel.Type and
            // ControlTypeViewModel.ControlType must be non-null, and only their names are stored.
            _systemCompressor.Name = CoreViewModel.CompressorName;
            _systemCompressor.Manufacturer = CoreViewModel.Manufacturer;
            _systemCompressor.ModelNumber = CoreViewModel.ModelNumber;
            _systemCompressor.Type = CoreViewModel.Type.Name;
            _systemCompressor.Stages = CoreViewModel.StageCount;
            _systemCompressor.ControlType = ControlTypeViewModel.ControlType.Name;
            _systemCompressor.NominalHp = PowerViewModel.NominalPower;

            // The measurement and curve panels copy their own fields onto the entity themselves.
            MeasurementViewModel.UpdateEntity(_systemCompressor);
            CurveTypeViewModel.UpdateEntity(_systemCompressor);

            // CompressorSpecsEntity
            _systemCompressor.CompressorSpecs.RatedFullLoadPressure = SpecsViewModel.RatedFullLoadPressure;
            _systemCompressor.CompressorSpecs.RatedFullLoadCapacity = SpecsViewModel.RatedFullLoadCapacity;
            _systemCompressor.LoadPressure = SpecsViewModel.LoadPressure;
            _systemCompressor.UnloadPressure = SpecsViewModel.UnloadPressure;

            _systemCompressor.CompressorSpecs.AuxPower = PowerViewModel.AuxPower;
            _systemCompressor.CompressorSpecs.MainMotorEfficiency = PowerViewModel.MainMotorEfficiency;
            _systemCompressor.CompressorSpecs.FanMotorEfficiency = PowerViewModel.FanMotorEfficiency;
            _systemCompressor.CompressorSpecs.RatedPackage = PowerViewModel.RatedPackage;
            _systemCompressor.CompressorSpecs.RatedUnloadPower = PowerViewModel.RatedUnloadPower;
            _systemCompressor.CompressorSpecs.RatedFullLoadAirendPower = PowerViewModel.RatedFullLoadAirendPower;
            _systemCompressor.CompressorSpecs.RatedUnloadPercent = PowerViewModel.RatedUnloadPercent;
            _systemCompressor.CompressorSpecs.IsKnownRatedPackage = PowerViewModel.IsKnownRatedPackage;

            // Cost and settings values come from panels filled only by SetExistingCompressor, not
            // by SetCompressor.
            _systemCompressor.InstallationCost = CompressorCostViewModel.InstallationCost;
            _systemCompressor.EquipmentCost = CompressorCostViewModel.EquipmentCost;
            _systemCompressor.AnnualMaintenanceCost = CompressorCostViewModel.AnnualMaintenanceCost;
            _systemCompressor.OtherAnnualCost = CompressorCostViewModel.OtherAnnualCost;

            _systemCompressor.CompressorSpecs.BlowDownTime = CompressorSettingsViewModel.BlowDownTime;
            _systemCompressor.CompressorSpecs.StartsPerHour = CompressorSettingsViewModel.StartsPerHour;
            _systemCompressor.CompressorSpecs.MechanicalDelay = CompressorSettingsViewModel.MechanicalDelay;
            _systemCompressor.CompressorSpecs.CycleTimeRequired = CompressorSettingsViewModel.CycleTimeRequired;

            return _systemCompressor;
        }

        public async Task SaveToLibraryAsync()
        {
            // The cached profile's Id becomes the owner of the library copy.
            var user = _helper.GetCachedUserProfile();

            // GetSystemCompressor also updates the project entity here, and SaveToProject reads it
            // again right after this method returns.
            var libraryCompressor = GetSystemCompressor().CopyAsLibraryCompressor();
            libraryCompressor.UserProfileId = user.Id;

            await _compressorService.Save(libraryCompressor);
        }

        #region Event Delegates

        /// <summary>
        /// Mirrors the measurement panel's custom-curve flag; when neither a custom nor a CAGI
        /// curve remains, the curve panel falls back to the generic curve.
        /// </summary>
        private void HasCustomCurveChanged(object sender, EventArgs eventArgs)
        {
            CurveTypeViewModel.HasCustomCurve = MeasurementViewModel.HasCustomCurve;

            if (!CurveTypeViewModel.HasCustomCurve && !CurveTypeViewModel.HasCagiCurve)
            {
                CurveTypeViewModel.UseGenericCurve = true;
            }
        }

        /// <summary>
        /// Ignores the new value in CurveTypeViewModel: it clears the CAGI flag on six panels and
        /// switches the measurement panel to a custom curve.
        /// </summary>
        private void HasCagiCurveChanged(object sender, EventArgs eventArgs)
        {
            CoreViewModel.HasCagiCurve = false;
            PowerViewModel.HasCagiCurve = false;
            SpecsViewModel.HasCagiCurve = false;
            ControlTypeViewModel.HasCagiCurve = false;
            CompressorViewCagiViewModel.HasCagiCurve = false;
            MeasurementViewModel.HasCagiCurve = false;
            MeasurementViewModel.HasCustomCurve = true;
        }

        private void RatedPackageChanged(object sender, EventArgs eventArgs)
        {
            // Keeps the measurement full-load power equal to the rated package power entered in
            // the power panel.
            MeasurementViewModel.SetFullLoadPower(PowerViewModel.RatedPackage);
        }


        private void RatedUnloadPowerChanged(object sender, EventArgs eventArgs)
        {
            MeasurementViewModel.SetUnloadPower(PowerViewModel.RatedUnloadPower);
        }

        private void RatedFullLoadPressureChanged(object sender, EventArgs eventArgs)
        {
            // The specs panel's rated pressure and capacity go to the measurement panel's
            // full-load point in the same way.
            MeasurementViewModel.SetFullLoadPressure(SpecsViewModel.RatedFullLoadPressure);
        }

        private void RatedFullLoadCapacityChanged(object sender, EventArgs eventArgs)
        {
            MeasurementViewModel.SetFullLoadFlow(SpecsViewModel.RatedFullLoadCapacity);
        }


        /// <summary>
        /// Shared by the core key and control type events, since both affect the same lookup.
        /// </summary>
        private void CompressorKeyChanged(object sender, EventArgs eventArgs)
        {
            UpdateIsExistingCompressorKey();
        }

        private void UpdateIsExistingCompressorKey()
        {
            // Without a control type the key is incomplete, so the previous
            // IsExistingCompressorKey value stays; CoreViewModel.Type, by contrast, is read
            // without a null check.
            if (ControlTypeViewModel?.ControlType == null)
            {
                return;
            }

            IsExistingCompressorKey = _uniqueLibraryCompressorValidator.GetIsExistingCompressorKey(Guid.Empty,
                CoreViewModel.ModelNumber, CoreViewModel.Manufacturer, CoreViewModel.Type.Name,
                ControlTypeViewModel.ControlType.Name);
        }

        /// <summary>
        /// Virtual so that a derived class can change how the save is announced.
        /// </summary>
        protected virtual void OnSaveCompressor(SystemCompressor e)
        {
            SaveCompressor?.Invoke(this, e);
        }

        protected virtual void OnCancelCompressor()
        {
            CancelCompressor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The count itself is ignored; any change triggers a full revalidation of all panels.
        /// </summary>
        private void ViewModelOnInvalidPropertyCountChanged(object sender, int i)
        {
            CanSaveToProject();
        }

        #endregion
    }
}
