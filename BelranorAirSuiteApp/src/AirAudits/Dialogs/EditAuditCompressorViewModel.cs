/*
 * Backs a dialog for editing one audit compressor by composing child view models, each owning one
 * section of the form: core identity, power, specs, control type, loaded percent, measurements,
 * curve type, CAGI view and data files. A compressor is loaded through one of the SetCompressor
 * overloads, and both typed overloads funnel into the ICompressor overload that pushes values into
 * the children. GetAuditCompressor later reads the children back into the held AuditCompressor,
 * and SaveToLibraryAsync copies that result into the library. Child events wired in the
 * constructor let an edit in one section update another. The IsCentrifugal flag decides which
 * power and specs children are validated, while the compressor's type name decides which ones are
 * populated.
 */
using GalaSoft.MvvmLight;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Controls.Audits;
using Belranor.AirSuite.App.Controls.Library.Compressors;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.LibraryServices;
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    using EventArgs = System.EventArgs;
    public class EditAuditCompressorViewModel : ViewModelBase
    {
        /// <summary>
        /// Entity that GetAuditCompressor writes into and returns; it is set by the SetCompressor
        /// overloads, so it is null until one of them runs.
        /// </summary>
        private AuditCompressor _auditCompressor;
        private readonly IUserSettingsCache _settingsCache;
        private readonly ICompressorService _compressorService;
        private readonly IAuthenticationHelper _helper;
        private readonly IUniqueLibraryCompressorValidator _uniqueLibraryCompressorValidator;

        /// <summary>
        /// Backing field for IsCentrifugal; it starts as false.
        /// </summary>
        private bool _isCentrifugal;
        /// <summary>
        /// Result of the last duplicate-key check against the library validator, refreshed by
        /// UpdateIsExistingCompressorKey.
        /// </summary>
        private bool _isExistingCompressorKey;

        public EditAuditCompressorViewModel(
            IUserSettingsCache settingsCache,
            ICompressorService compressorService,
            IAuthenticationHelper helper,
            IUniqueLibraryCompressorValidator uniqueLibraryCompressorValidator)
        {
            _settingsCache = settingsCache;
            _compressorService = compressorService;
            _helper = helper;

            // Most children come from the service locator, while the specs, centrifuge specs and
            // data files children are created directly with new.
            CoreViewModel = ServiceLocator.Current.GetInstance<CompressorCoreViewModel>();
            PowerViewModel = ServiceLocator.Current.GetInstance<CompressorPowerViewModel>();
            CentrifugePowerViewModel = ServiceLocator.Current.GetInstance<CompressorCentrifugePowerViewModel>();
            SpecsViewModel = new CompressorSpecsViewModel();
            CentrifugeSpecsViewModel = new CompressorCentrifugeSpecsViewModel();
            DataFilesViewModel = new CompressorDataFilesViewModel();
            ControlTypeViewModel = ServiceLocator.Current.GetInstance<CompressorControlTypeViewModel>();
            CompressorLoadedPercentViewModel = ServiceLocator.Current.GetInstance<CompressorLoadedPercentViewModel>();
            MeasurementViewModel = ServiceLocator.Current.GetInstance<CompressorMeasurementViewModel>();
            CurveTypeViewModel = ServiceLocator.Current.GetInstance<CompressorCurveTypeViewModel>();
            CompressorViewCagiViewModel = ServiceLocator.Current.GetInstance<CompressorViewCagiViewModel>();
            _uniqueLibraryCompressorValidator = uniqueLibraryCompressorValidator;

            // Core key edits and control type changes share one handler, because the control type
            // name is part of the key checked in UpdateIsExistingCompressorKey.
            CoreViewModel.CompressorKeyChanged += CompressorKeyChanged;
            ControlTypeViewModel.ControlTypeChanged += CompressorKeyChanged;
            MeasurementViewModel.HasCustomCurveChanged += HasCustomCurveChanged;
            CurveTypeViewModel.HasCagiCurveChanged += HasCagiCurveChanged;
            // Rated power and rated spec edits are forwarded to the measurement child, so its
            // full-load and unload values follow the rated figures as they are typed.
            PowerViewModel.RatedUnloadPowerChanged += RatedUnloadPowerChanged;
            PowerViewModel.RatedPackageChanged += RatedPackageChanged;
            SpecsViewModel.RatedFullLoadCapacityChanged += RatedFullLoadCapacityChanged;
            SpecsViewModel.RatedFullLoadPressureChanged += RatedFullLoadPressureChanged;

            IsCentrifugal = false;
        }

        public CompressorCoreViewModel CoreViewModel { get; set; }
        public CompressorPowerViewModel PowerViewModel { get; set; }
        public CompressorCentrifugePowerViewModel CentrifugePowerViewModel { get; set; }
        public CompressorSpecsViewModel SpecsViewModel { get; set; }
        public CompressorCentrifugeSpecsViewModel CentrifugeSpecsViewModel { get; set; }
        public CompressorDataFilesViewModel DataFilesViewModel { get; set; }
        public CompressorControlTypeViewModel ControlTypeViewModel { get; set; }
        public CompressorLoadedPercentViewModel CompressorLoadedPercentViewModel { get; set; }
        public CompressorMeasurementViewModel MeasurementViewModel { get; set; }
        public CompressorCurveTypeViewModel CurveTypeViewModel { get; set; }
        public CompressorViewCagiViewModel CompressorViewCagiViewModel { get; set; }

        public bool IsValid => IsValidViewModels();

        public bool IsValidViewModels()
        {
            // Children that apply to every type must always be valid, while the power and specs
            // pairs are chosen by IsCentrifugal. For a centrifugal compressor an invalid
            // PowerViewModel or SpecsViewModel is ignored and only the centrifuge counterparts
            // count; for other types it is the reverse.
            if (!CoreViewModel.IsValid) { return false; }
            if (!PowerViewModel.IsValid && !IsCentrifugal) { return false; }
            if (!CentrifugePowerViewModel.IsValid && IsCentrifugal) { return false; }
            if (!SpecsViewModel.IsValid && !IsCentrifugal) { return false; }
            if (!CentrifugeSpecsViewModel.IsValid && IsCentrifugal) { return false; }
            if (!ControlTypeViewModel.IsValid) { return false; }
            if (!CompressorLoadedPercentViewModel.IsValid) { return false; }
            if (!MeasurementViewModel.IsValid) { return false; }
            if (!CurveTypeViewModel.IsValid) { return false; }
            if (!DataFilesViewModel.IsValid) { return false; }

            return true;
        }


        public bool IsCentrifugal
        {
            get => _isCentrifugal;
            set
            {
                // MvvmLight's Set returns true only when the value actually changes, so the flag
                // is pushed to the five type-dependent children only on a real change.
                if (Set(ref _isCentrifugal, value))
                {
                    PowerViewModel.IsCentrifugal = _isCentrifugal;
                    CentrifugePowerViewModel.IsCentrifugal = _isCentrifugal;
                    SpecsViewModel.IsCentrifugal = _isCentrifugal;
                    CentrifugeSpecsViewModel.IsCentrifugal = _isCentrifugal;
                    DataFilesViewModel.IsCentrifugal= _isCentrifugal;
                }
            }
        }

        public bool IsExistingCompressorKey
        {
            get => _isExistingCompressorKey;
            set => Set(ref _isExistingCompressorKey, value);
        }

        public void SetDataFiles(ObservableCollection<IDataFile> dataFiles)
        {
            DataFilesViewModel.SetDataFiles(dataFiles);
        }

        /// <summary>
        /// Loads the core and control type lists, then initializes the duplicate-key validator,
        /// awaiting each call in turn.
        /// </summary>
        public async Task PopulateInitialListsAsync()
        {
            await CoreViewModel.PopulateLists();
            await ControlTypeViewModel.PopulateControlTypes();

            await _uniqueLibraryCompressorValidator.InitializeAsync();
        }

        /// <summary>
        /// Loads an existing audit compressor, which becomes the entity that GetAuditCompressor
        /// updates in place.
        /// </summary>
        public void SetCompressor(AuditCompressor compressor)
        {
            _auditCompressor = compressor;
            // The cast selects the ICompressor overload instead of calling this overload again.
            SetCompressor((ICompressor)compressor);

            //Special cases because these values aren't stored in ICompressor
            CoreViewModel.CompressorName = compressor.Name;
            DataFilesViewModel.Set(compressor);
        }

        /// <summary>
        /// Starts a new audit compressor from a library compressor: the library entity only feeds
        /// the form, and a fresh AuditCompressor receives the edits.
        /// </summary>
        public void SetCompressor(Compressor compressor)
        {
            CurveTypeViewModel.IsLocked = true;

            // Picks the curve to use: the CAGI curve when the library compressor has one,
            // otherwise the generic curve.
            if(compressor.HasCagiCurve)
            {
                compressor.UseCagiCurve = true;
            }
            else
            {
                compressor.UseGenericCurve = true;
            }
            
            // Replaces the measurement list with a new list of each measurement's Copy() result
            // before the shared overload sorts and loads it.
            compressor.Measurements = compressor.Measurements.Select(x => x.Copy()).ToList();
            SetCompressor((ICompressor)compressor);

            // CompressorSpecs must be non-null here, because GetAuditCompressor assigns its rated
            // and power fields directly.
            _auditCompressor = new AuditCompressor() { CompressorSpecs = new CompressorSpecs()};

            //Special cases because these values aren't stored in ICompressor
            CoreViewModel.CompressorName = string.Empty;
            DataFilesViewModel.Initialize();
        }

        public void SetCompressor(ICompressor compressor)
        {
            // Sorts measurements by Index, so every child populated below receives them in index
            // order.
            compressor.Measurements = compressor.Measurements.OrderBy(x => x.Index).ToList();
            // Clears the power inputs before any child is populated for the new compressor.
            PowerViewModel.ResetPowerInputs();

            CoreViewModel.PopulateCompressorInfo(compressor);
            CoreViewModel.ShowName = true;
            
            // Reads CoreViewModel.Type, so PopulateCompressorInfo on the core child must run
            // first.
            ControlTypeViewModel.SetControlType(compressor.ControlType, CoreViewModel.Type);
            // Loaded percent falls back in two steps. A stored value other than
            // DefaultDecimal.UnsetValue is kept; otherwise the user setting is used, and 80 when
            // no settings object is returned. For example, an unset value with null settings
            // yields 80.
            var loadedPercent = compressor.CompressorSpecs.LoadedPercent != DefaultDecimal.UnsetValue
                ? compressor.CompressorSpecs.LoadedPercent
                : _settingsCache.GetUserSettings()?.LoadedPercent ?? 80m;
            CompressorLoadedPercentViewModel.PopulateLoadedPercent(loadedPercent);
            CompressorLoadedPercentViewModel.UpdateIsLoadUnload(compressor.ControlType);
            CompressorViewCagiViewModel.PopulateCompressorInfo(compressor);
            MeasurementViewModel.PopulateCompressorInfo(compressor);
            CurveTypeViewModel.PopulateCompressorInfo(compressor);

            // Compares the type name with the CompressorCentrifugeType app setting using
            // string.Equals, which is case-sensitive. If the setting is absent the comparison is
            // false and the non-centrifugal children are populated. The control type child's
            // PopulateCompressorInfo runs only on the non-centrifugal branch.
            if (compressor.Type != null && compressor.Type.Equals(ConfigurationManager.AppSettings["CompressorCentrifugeType"]))
            {
                CentrifugePowerViewModel.PopulateCompressorInfo(compressor);
                CentrifugeSpecsViewModel.PopulateCompressorInfo(compressor);
            }
            else
            {
                PowerViewModel.PopulateCompressorInfo(compressor);
                SpecsViewModel.PopulateCompressorInfo(compressor);
                ControlTypeViewModel.PopulateCompressorInfo(compressor);
            }

            // Runs after the core and control type children are loaded, so the duplicate-key check
            // sees the new values.
            UpdateIsExistingCompressorKey();
        }

        public void ChangeType(CompressorType newType)
        {
            // A null type is ignored. IsCentrifugal is set first, so the type-dependent children
            // already carry the new flag when ControlTypeViewModel and PowerViewModel handle the
            // change.
            if (newType == null) { return; }
            IsCentrifugal = newType.IsCentrifugal;
            ControlTypeViewModel.ChangeType(newType);
            PowerViewModel.ChangeType(newType);
        }

        public void ChangeControlType(CompressorControlType controlType)
        {
            PowerViewModel.ChangeControlType(controlType);
            // A null control type passes a null name to the loaded percent child.
            CompressorLoadedPercentViewModel.UpdateIsLoadUnload(controlType?.Name);
        }

        /// <summary>
        /// Requires a prior SetCompressor call, a selected core type and a selected control type,
        /// since all three are dereferenced here. It writes into the same held instance on every
        /// call and returns it, so callers share that object.
        /// </summary>
        public AuditCompressor GetAuditCompressor()
        {
            _auditCompressor.Name = CoreViewModel.CompressorName;
            _auditCompressor.Manufacturer = CoreViewModel.Manufacturer;
            _auditCompressor.ModelNumber = CoreViewModel.ModelNumber;
            _auditCompressor.Type = CoreViewModel.Type.Name;
            _auditCompressor.Stages = CoreViewModel.StageCount;
            _auditCompressor.IsStandby = DataFilesViewModel.IsStandby;
            _auditCompressor.ControlType = ControlTypeViewModel.ControlType.Name;

            _auditCompressor.NominalHp = PowerViewModel.NominalPower;

            MeasurementViewModel.UpdateEntity(_auditCompressor);
            CompressorLoadedPercentViewModel.UpdateEntity(_auditCompressor);
            CurveTypeViewModel.UpdateEntity(_auditCompressor);

            // Specs and power values are read from SpecsViewModel and PowerViewModel whatever
            // IsCentrifugal is.
            _auditCompressor.CompressorSpecs.RatedFullLoadPressure = SpecsViewModel.RatedFullLoadPressure;
            _auditCompressor.CompressorSpecs.RatedFullLoadCapacity = SpecsViewModel.RatedFullLoadCapacity;
            _auditCompressor.CompressorSpecs.AuxPower = PowerViewModel.AuxPower;
            _auditCompressor.CompressorSpecs.MainMotorEfficiency = PowerViewModel.MainMotorEfficiency;
            _auditCompressor.CompressorSpecs.FanMotorEfficiency = PowerViewModel.FanMotorEfficiency;
            _auditCompressor.CompressorSpecs.RatedPackage = PowerViewModel.RatedPackage;
            _auditCompressor.CompressorSpecs.RatedUnloadPower = PowerViewModel.RatedUnloadPower;
            _auditCompressor.CompressorSpecs.RatedFullLoadAirendPower = PowerViewModel.RatedFullLoadAirendPower;
            _auditCompressor.CompressorSpecs.RatedUnloadPercent = PowerViewModel.RatedUnloadPercent;
            _auditCompressor.CompressorSpecs.IsKnownRatedPackage = PowerViewModel.IsKnownRatedPackage;

            // Power channel, volts, power factor and the fan/aux flag are written only when a
            // power data file is selected; otherwise the entity keeps its previous values.
            if (DataFilesViewModel.SelectedPowerDataFile != null)
            {
                _auditCompressor.PowerChannelId = DataFilesViewModel.SelectedPowerChannel.DataFileChannelId;
                _auditCompressor.PowerDataFileVolts = DataFilesViewModel.Volts;
                _auditCompressor.PowerDataFilePowerFactor = DataFilesViewModel.PowerFactor;
                _auditCompressor.PowerReadingIncludesFanAuxPower = DataFilesViewModel.PowerReadingIncludesFanAuxPower;
            }

            // The pressure channel id is likewise left unchanged when no pressure channel is
            // selected.
            if (DataFilesViewModel.SelectedPressureChannel != null)
            {
                _auditCompressor.PressureChannelId = DataFilesViewModel.SelectedPressureChannel.DataFileChannelId;
            }

            return _auditCompressor;
        }

        /// <summary>
        /// Calling GetAuditCompressor also refreshes the held audit entity before a library copy is
        /// made, stamped with the cached user's id and saved.
        /// </summary>
        public async Task SaveToLibraryAsync()
        {
            var user = _helper.GetCachedUserProfile();
            var libraryCompressor = GetAuditCompressor().CopyAsLibraryCompressor();
            libraryCompressor.UserProfileId = user.Id;
            await _compressorService.Save(libraryCompressor);
        }

        /// <summary>
        /// Mirrors the measurement child's custom-curve flag onto the curve type child. When
        /// neither a custom nor a CAGI curve remains, the generic curve is selected.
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
        /// Ignores the event data: every raise clears HasCagiCurve on the six children listed and
        /// marks the measurements as a custom curve.
        /// </summary>
        private void HasCagiCurveChanged(object sender, EventArgs eventArgs)
        {
            CoreViewModel.HasCagiCurve = false;
            PowerViewModel.HasCagiCurve = false;
            SpecsViewModel.HasCagiCurve = false;
            ControlTypeViewModel.HasCagiCurve = false;
            CompressorViewCagiViewModel.HasCagiCurve = false;
            MeasurementViewModel.HasCagiCurve = false;
            MeasurementViewModel.HasCustomCurve = true; // we are resetting the measurements
        }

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
        /// Skips the check until a control type is chosen. Otherwise it passes Guid.Empty as the
        /// id, together with model number, manufacturer, type name and control type name;
        /// CoreViewModel.Type must be non-null at that point.
        /// </summary>
        private void UpdateIsExistingCompressorKey()
        {
            if (ControlTypeViewModel?.ControlType == null) { return; }
            IsExistingCompressorKey = _uniqueLibraryCompressorValidator.GetIsExistingCompressorKey(Guid.Empty,
                CoreViewModel.ModelNumber, CoreViewModel.Manufacturer,
                CoreViewModel.Type.Name, ControlTypeViewModel.ControlType.Name);
        }
    }
}
