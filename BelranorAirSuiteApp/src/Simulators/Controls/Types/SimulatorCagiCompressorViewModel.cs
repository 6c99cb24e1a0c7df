/*
 * Edits one simulator compressor by composing section view models for core data, power, specs,
 * settings, control type, measurements, curve type, the CAGI view and the centrifuge parts.
 * SetCompressor loads a SimulatorCagiCompressor into those sections and mirrors the main values
 * into this class's own properties, whose setters write through to that same object.
 * GetSimulatorCompressor copies the section values back onto it. Events from the sections
 * recompute CanSave, check whether the compressor key already exists in the library, and push
 * rated values into the measurement section. The save commands refresh SimulatorCompressor and
 * raise SaveCompressorClicked; the library variant first stores a library copy through the
 * compressor service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Controls.Library.Compressors;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.Simulators;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.LibraryServices;

namespace Belranor.AirSuite.App.Simulators.Controls.Types
{
    using EventArgs = System.EventArgs;
	public class SimulatorCagiCompressorViewModel : ViewModelBase
	{
		private readonly IUserSettingsCache _settingsCache;
		/// <summary>
		/// Checks whether a model, manufacturer, type and control type combination already exists;
		/// it is initialized in PopulateInitialLists before key checks are expected to be
		/// meaningful.
		/// </summary>
		private readonly IUniqueLibraryCompressorValidator _uniqueLibraryCompressorValidator;
		private readonly ICompressorService _compressorService;
		/// <summary>
		/// Supplies the cached user profile whose Id is stamped on compressors saved to the
		/// library.
		/// </summary>
		private readonly IAuthenticationHelper _helper;

		public SimulatorCagiCompressorViewModel(
			IUserSettingsCache settingsCache,
			IUniqueLibraryCompressorValidator uniqueLibraryCompressorValidator,
			ICompressorService compressorService,
			IAuthenticationHelper helper
		)
		{
			// SimulatorCompressor is still null here, so the write-through property setters must
			// not run until SetCompressor has assigned it.
			_settingsCache = settingsCache;
			_uniqueLibraryCompressorValidator = uniqueLibraryCompressorValidator;
			_compressorService = compressorService;
			_helper = helper;
			IsEmpty = true;
			// Color has not been assigned yet at this point, so the line keeps an unset color
			// until SetLineSettings or SetCompressor supplies one.
			LineSettings = new SimulatorChartLine { Color = Color, LineWidth = 5 };
			CompressorId = Guid.Empty;
			InitializeViewModels();
			// The centrifuge sections are created after InitializeViewModels and are not
			// subscribed to any events, so they never affect CanSave.
			CentrifugeSettingsViewModel = new CompressorCentrifugeSettingsViewModel();
			CentrifugeSpecsViewModel = new CompressorCentrifugeSpecsViewModel();
			CostViewModel = new CompressorCostViewModel();
		}

		/// <summary>
		/// Some sections come from the service locator and others are constructed directly; either
		/// way each one must exist before its events are hooked below.
		/// </summary>
		private void InitializeViewModels()
		{
			CoreViewModel = ServiceLocator.Current.GetInstance<CompressorCoreViewModel>();
			// Core, settings, power, control type, specs and measurement report invalid-count
			// changes here, and each change recomputes CanSave.
			CoreViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
			SettingsViewModel = new CompressorSettingsViewModel();
			SettingsViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
			PowerViewModel = ServiceLocator.Current.GetInstance<CompressorPowerViewModel>();
			PowerViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
			CentrifugePowerViewModel = ServiceLocator.Current.GetInstance<CompressorCentrifugePowerViewModel>();
			ControlTypeViewModel = ServiceLocator.Current.GetInstance<CompressorControlTypeViewModel>();
			ControlTypeViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
			SpecsViewModel = new CompressorSpecsViewModel();
			SpecsViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
			MeasurementViewModel = ServiceLocator.Current.GetInstance<CompressorMeasurementViewModel>();
			MeasurementViewModel.InvalidPropertyCountChanged += ViewModelOnInvalidPropertyCountChanged;
			CurveTypeViewModel = ServiceLocator.Current.GetInstance<CompressorCurveTypeViewModel>();
			CompressorViewCagiViewModel = ServiceLocator.Current.GetInstance<CompressorViewCagiViewModel>();
			// A change of either the core key fields or the control type reruns the library
			// uniqueness check, because both are part of the key.
			CoreViewModel.CompressorKeyChanged += CompressorKeyChanged;
			ControlTypeViewModel.ControlTypeChanged += CompressorKeyChanged;
			MeasurementViewModel.HasCustomCurveChanged += HasCustomCurveChanged;
			CurveTypeViewModel.HasCagiCurveChanged += HasCagiCurveChanged;
			// These four handlers forward rated power, pressure and flow edits into the
			// measurement section so its defaults follow the spec values.
			PowerViewModel.RatedUnloadPowerChanged += RatedUnloadPowerChanged;
			PowerViewModel.RatedPackageChanged += RatedPackageChanged;
			SpecsViewModel.RatedFullLoadCapacityChanged += RatedFullLoadCapacityChanged;
			SpecsViewModel.RatedFullLoadPressureChanged += RatedFullLoadPressureChanged;
		}

		public CompressorCoreViewModel CoreViewModel { get; set; }
		public CompressorPowerViewModel PowerViewModel { get; set; }
		public CompressorSettingsViewModel SettingsViewModel { get; set; }
		public CompressorCentrifugeSettingsViewModel CentrifugeSettingsViewModel { get; set; }
		public CompressorCentrifugePowerViewModel CentrifugePowerViewModel { get; set; }
		public CompressorSpecsViewModel SpecsViewModel { get; set; }
		public CompressorCentrifugeSpecsViewModel CentrifugeSpecsViewModel { get; set; }
		public CompressorControlTypeViewModel ControlTypeViewModel { get; set; }
		public CompressorCostViewModel CostViewModel { get; set; }
		public CompressorMeasurementViewModel MeasurementViewModel { get; set; }
		public CompressorCurveTypeViewModel CurveTypeViewModel { get; set; }
		public CompressorViewCagiViewModel CompressorViewCagiViewModel { get; set; }

		private bool _isCentrifugal;
		public bool IsCentrifugal
		{
			get { return _isCentrifugal; }
			set
			{
				// Set returns false when the value is unchanged, so the four sections are only
				// updated on a real change.
				if (Set(ref _isCentrifugal, value))
				{
					PowerViewModel.IsCentrifugal = _isCentrifugal;
					CentrifugePowerViewModel.IsCentrifugal = _isCentrifugal;
					SpecsViewModel.IsCentrifugal = _isCentrifugal;
					CentrifugeSpecsViewModel.IsCentrifugal = _isCentrifugal;
				}
			}
		}

		public event EventHandler<SimulatorCagiCompressorViewModel> SaveCompressorClicked;
		public event EventHandler<SimulatorCagiCompressorViewModel> CancelClicked;

		/// <summary>
		/// The object being edited in place; the write-through setters and GetSimulatorCompressor
		/// both modify this instance.
		/// </summary>
		public SimulatorCagiCompressor SimulatorCompressor { get; set; }

		public Guid CompressorId { get; set; }

		public bool IsEmpty { get; set; }

		private string _type;
		public string Type
		{
			get { return _type; }
			set
			{
				if (Set(ref _type, value))
				{
					SimulatorCompressor.Type = _type;
				}
			}
		}

		private string _controlType;
		public string ControlType
		{
			get { return _controlType; }
			set
			{
				if (Set(ref _controlType, value)) SimulatorCompressor.ControlType = _controlType;
			}
		}

		private string _color;
		public string Color
		{
			get { return _color; }
			set
			{
				if (Set(ref _color, value))
				{
					SimulatorCompressor.Color = _color;
					// ColorOrderIndex follows the color's position in
					// ReportingConstants.AcceptedColors, so a color change overrides any index
					// assigned earlier.
					ColorOrderIndex = ReportingConstants.AcceptedColors.IndexOf(_color);
				}
			}
		}

		private int _colorIndex;
		public int ColorOrderIndex
		{
			get { return _colorIndex; }
			set { Set(ref _colorIndex, value); }
		}

		private string _model;
		public string Model
		{
			get { return _model; }
			set
			{
				if (Set(ref _model, value))
				{
					SimulatorCompressor.ModelNumber = _model;
				}
			}
		}

		private string _manufacturer;
		public string Manufacturer
		{
			get { return _manufacturer; }
			set
			{
				if (Set(ref _manufacturer, value))
				{
					SimulatorCompressor.Manufacturer = _manufacturer;
				}
			}
		}

		private string _name;
		public string Name
		{
			get { return _name; }
			set
			{
				if (Set(ref _name, value))
				{
					SimulatorCompressor.Name = _name;
				}
			}
		}
		private decimal _loadPressure;
		public decimal LoadPressure
		{
			get { return _loadPressure; }
			set
			{
				if (Set(ref _loadPressure, value))
				{
					SimulatorCompressor.LoadPressure = _loadPressure;
				}
			}
		}
		private decimal _unloadPressure;
		public decimal UnloadPressure
		{
			get { return _unloadPressure; }
			set
			{
				if (Set(ref _unloadPressure, value))
				{
					SimulatorCompressor.UnloadPressure = _unloadPressure;
				}
			}
		}

		private decimal _nominalHp;
		public decimal NominalHP
		{
			get { return _nominalHp; }
			set
			{
				if (Set(ref _nominalHp, value))
				{
					SimulatorCompressor.NominalHp = _nominalHp;
				}
			}
		}
		private decimal _ratedFlow;
		public decimal RatedFlow
		{
			get { return _ratedFlow; }
			set
			{
				if (Set(ref _ratedFlow, value))
				{
					SimulatorCompressor.CompressorSpecs.RatedFullLoadCapacity = _ratedFlow;
				}
			}
		}


		private bool _isSimulated;
		public bool IsSimulated
		{
			get => _isSimulated;
			set
			{
				if (Set(ref _isSimulated, value)) SimulatorCompressor.IsSimulated = _isSimulated;
			}
		}

		private bool _isOn;
		public bool IsOn
		{
			get => _isOn;
			set
			{
				if (Set(ref _isOn, value)) SimulatorCompressor.IsOn = _isOn;
			}
		}

		private bool _useCurveData;
		public bool UseCurveData
		{
			get => _useCurveData;
			set
			{
				// Turning curve data off is ignored for a compressor whose Type is "Dryer": the
				// setter returns before storing the value, so the flag stays as it was.
				if (!value && SimulatorCompressor != null)
				{
					if (SimulatorCompressor.Type == "Dryer")
					{
						return;
					}
				}

				if (Set(ref _useCurveData, value))
				{
					// Example: with curve data on, HasCagiCurve true and HasCustomCurve false,
					// UseCagiCurve becomes true and UseGenericCurve false; with curve data off,
					// both specific flags become false and the generic curve is used. Both
					// specific flags can be true when both curves exist.
					CurveTypeViewModel.UseCagiCurve = _useCurveData && CurveTypeViewModel.HasCagiCurve;
					CurveTypeViewModel.UseCustomCurve = _useCurveData && CurveTypeViewModel.HasCustomCurve;
					CurveTypeViewModel.UseGenericCurve = !CurveTypeViewModel.UseCagiCurve && !CurveTypeViewModel.UseCustomCurve;
				}
			}
		}

		private bool _hasCurveData;
		public bool HasCurveData
		{
			get { return _hasCurveData; }
			set { Set(ref _hasCurveData, value); }
		}

		private bool _showPercentLoad;
		public bool ShowPercentLoad
		{
			get { return _showPercentLoad; }
			set { Set(ref _showPercentLoad, value); }
		}

		private bool _canSave;
		public bool CanSave
		{
			get { return _canSave; }
			set
			{
				// CanSaveToLibrary also depends on CanSave, so both commands must re-query their
				// availability.
				if (Set(ref _canSave, value))
				{
					SaveToProjectCommand.RaiseCanExecuteChanged();
					SaveToProjectAndLibraryCommand.RaiseCanExecuteChanged();
				}
			}
		}

		private bool _isExistingCompressorKey;
		public bool IsExistingCompressorKey
		{
			get => _isExistingCompressorKey;
			set
			{
				// The library command is disabled while the key already exists, so it must
				// re-query when this flag flips.
				if (Set(ref _isExistingCompressorKey, value))
				{
					SaveToProjectAndLibraryCommand.RaiseCanExecuteChanged();
				}
			}
		}

		public IReportChartLine LineSettings { get; set; }
		public void SetLineSettings(IReportChartLine line)
		{
			LineSettings = line;
			// Setting Color also updates SimulatorCompressor and ColorOrderIndex, so
			// SimulatorCompressor must already be assigned.
			Color = line.Color;
		}

		private void ViewModelOnInvalidPropertyCountChanged(object sender, int i)
		{
			UpdateIsCompressorValid();
		}

		/// <summary>
		/// Created lazily and cached so that RaiseCanExecuteChanged targets the same instance the
		/// view is bound to.
		/// </summary>
		public RelayCommand SaveToProjectCommand
		{
			get { return _saveToProjectCommand ?? (_saveToProjectCommand = new RelayCommand(SaveToProject, CanSaveToProject)); }
		}

		/// <summary>
		/// Serves as the command's CanExecute and also stores its result in CanSave. That can raise
		/// CanExecuteChanged again, but the loop settles because Set only notifies when the value
		/// actually changes. Unlike UpdateIsCompressorValid, this check includes the curve type
		/// section.
		/// </summary>
		public bool CanSaveToProject()
		{
			bool valid = CoreViewModel.IsValid;
			if (!PowerViewModel.IsValid) valid = false;
			if (!SpecsViewModel.IsValid) valid = false;
			if (!ControlTypeViewModel.IsValid) valid = false;
			if (!MeasurementViewModel.IsValid) valid = false;
			if (!CurveTypeViewModel.IsValid) valid = false;
			if (!SettingsViewModel.IsValid) valid = false;

			CanSave = valid;
			return CanSave;
		}

		public bool CanSaveToLibrary()
		{
			// A library save needs a valid compressor whose key is not already in the library.
			return CanSave && !IsExistingCompressorKey;
		}

		public RelayCommand SaveToProjectAndLibraryCommand
		{
			get
			{
				return _saveToProjectAndLibraryCommand ??
					   (_saveToProjectAndLibraryCommand = new RelayCommand(async () => await SaveToProjectAndLibraryAsync(), CanSaveToLibrary));
			}
		}

		/// <summary>
		/// The library save is awaited first, so if it throws, the project save event is not
		/// raised.
		/// </summary>
		private async Task SaveToProjectAndLibraryAsync()
		{
			await SaveToLibraryAsync();
			SaveToProject();
		}

		private async Task SaveToLibraryAsync()
		{
			UserProfile userProfile = _helper.GetCachedUserProfile();
			// GetSimulatorCompressor first refreshes SimulatorCompressor from the sections, so the
			// library copy reflects the current edits.
			var compressor = GetSimulatorCompressor();
			Compressor libraryCompressor = compressor.CopyAsLibraryCompressor();
			libraryCompressor.UserProfileId = userProfile.Id;

			await _compressorService.Save(libraryCompressor);
		}

		private RelayCommand _saveToProjectCommand;
		private RelayCommand _saveToProjectAndLibraryCommand;

		public RelayCommand CancelCommand
		{
			get
			{
				// A new command instance is created on every read of this property.
				return new RelayCommand(OnCancelClicked);
			}
		}

		/// <summary>
		/// Tolerates sections that are still null and treats them as invalid; the curve type
		/// section is not part of this check.
		/// </summary>
		private bool UpdateIsCompressorValid()
		{
			bool coreIsValid = true;
			if (CoreViewModel == null || !CoreViewModel.IsValid) coreIsValid = false;
			if (SettingsViewModel == null || !SettingsViewModel.IsValid)
			{
				coreIsValid = false;
			}

			if (PowerViewModel == null || !PowerViewModel.IsValid) coreIsValid = false;
			if (ControlTypeViewModel == null || !ControlTypeViewModel.IsValid) coreIsValid = false;
			if (SpecsViewModel == null || !SpecsViewModel.IsValid) coreIsValid = false;
			if (MeasurementViewModel == null || !MeasurementViewModel.IsValid) coreIsValid = false;

			CanSave = coreIsValid;
			return CanSave;
		}

		private void SaveToProject()
		{
			OnSaveCompressorClicked(this);
		}

		public void SetCompressor(SimulatorCagiCompressor compressor)
		{
			// Assigned first because the ICompressor overload passes SimulatorCompressor to the
			// settings section, and every write-through setter below writes into it.
			SimulatorCompressor = compressor;
			SetCompressor((ICompressor)compressor);
			HasCurveData = compressor.HasCagiCurve || compressor.HasCustomCurve;

			IsOn = compressor.IsOn;
			// Falls back to the model number when the compressor has no name.
			CoreViewModel.CompressorName = compressor.Name ?? compressor.ModelNumber;
			ColorOrderIndex = compressor.CompressorIndex;
			// Manufacturer, model, rated flow and load pressure are read back from the sections
			// after they were populated, rather than straight from the compressor.
			Manufacturer = CoreViewModel.Manufacturer;
			Model = CoreViewModel.ModelNumber;
			Type = compressor.Type;
			RatedFlow = SpecsViewModel.RatedFullLoadCapacity;
			LoadPressure = SpecsViewModel.RatedFullLoadPressure;
			UnloadPressure = compressor.UnloadPressure;
			// If the color differs from the current one, its setter replaces the ColorOrderIndex
			// set a few lines above with the color's AcceptedColors position.
			Color = compressor.Color;
			LineSettings.Color = compressor.Color;
			// Runs last so that the key check sees the fully populated core and control type
			// sections.
			UpdateIsExistingCompressorKey();
		}

		public void SetCompressor(ICompressor compressor)
		{
			CompressorId = compressor.Id;
			CoreViewModel.PopulateCompressorInfo(compressor);
			CoreViewModel.ShowName = true;
			ControlType = compressor.ControlType;
			// A blank control type is not pushed to the control type section, so its current
			// selection stays as it is.
			if (!string.IsNullOrWhiteSpace(ControlType))
			{
				ControlTypeViewModel.SetControlType(ControlType, CoreViewModel.Type);
			}

			// Evaluated before CurveTypeViewModel.PopulateCompressorInfo runs, so the derived Use
			// flags are based on the curve section's existing Has flags; for a dryer, an off value
			// is ignored.
			UseCurveData = compressor.UseCagiCurve || compressor.UseCustomCurve;

			PowerViewModel.PopulateCompressorInfo(compressor);
			SpecsViewModel.PopulateCompressorInfo(compressor);
			// Receives SimulatorCompressor instead of the parameter; when called through the
			// SimulatorCagiCompressor overload, both are the same object.
			SettingsViewModel.PopulateCompressorInfo(SimulatorCompressor);

			ControlTypeViewModel.PopulateCompressorInfo(compressor);
			CompressorViewCagiViewModel.PopulateCompressorInfo(compressor);
			MeasurementViewModel.PopulateCompressorInfo(compressor);
			CurveTypeViewModel.PopulateCompressorInfo(compressor);
		}

		public void ChangeType(CompressorType newType)
		{
			// A null type is ignored; otherwise centrifugal mode is updated before the control
			// type and power sections adapt to the new type.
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

		/// <summary>
		/// The lists are loaded first so that SetType and SetControlType can resolve the currently
		/// stored Type and ControlType strings against them.
		/// </summary>
		public void PopulateInitialLists(IEnumerable<Manufacturer> manfList, IEnumerable<CompressorType> compressorTypes, IEnumerable<CompressorControlType> controlTypes)
		{
			CoreViewModel.PopulateLists(manfList, compressorTypes);
			CoreViewModel.SetType(Type);

			ControlTypeViewModel.PopulateControlTypes(controlTypes);
			ControlTypeViewModel.SetControlType(ControlType, CoreViewModel.Type);
			_uniqueLibraryCompressorValidator.Initialize();
		}

		public SimulatorCagiCompressor GetSimulatorCompressor()
		{
			// Keeps the previous manufacturer when the core section has none selected.
			Manufacturer = CoreViewModel.Manufacturer ?? Manufacturer;
			Model = CoreViewModel.ModelNumber;
			Name = CoreViewModel.CompressorName;
			// Requires a type to be selected in the core section; a missing control type yields a
			// null ControlType.
			Type = CoreViewModel.Type.Name;
			ControlType = ControlTypeViewModel.ControlType?.Name;

			// The setters above only write through when a value changes, so these direct
			// assignments make sure the object holds the current values in every case.
			SimulatorCompressor.Name = CoreViewModel.CompressorName;
			SimulatorCompressor.Manufacturer = Manufacturer;
			SimulatorCompressor.ModelNumber = Model;
			SimulatorCompressor.Type = Type;
			SimulatorCompressor.Stages = CoreViewModel.StageCount;
			SimulatorCompressor.LineWidth = LineSettings.LineWidth;
			SimulatorCompressor.Color = Color;
			SimulatorCompressor.ControlType = ControlType;
			SimulatorCompressor.IsOn = IsOn;
			SimulatorCompressor.NominalHp = PowerViewModel.NominalPower;

			// Spec and timing values are copied only when the compressor already has a specs
			// object; otherwise they are skipped.
			if (SimulatorCompressor.CompressorSpecs != null)
			{
				SimulatorCompressor.CompressorSpecs.RatedFullLoadPressure = SpecsViewModel.RatedFullLoadPressure;
				SimulatorCompressor.CompressorSpecs.RatedFullLoadCapacity = SpecsViewModel.RatedFullLoadCapacity;
				SimulatorCompressor.CompressorSpecs.AuxPower = PowerViewModel.AuxPower;
				SimulatorCompressor.CompressorSpecs.MainMotorEfficiency = PowerViewModel.MainMotorEfficiency;
				SimulatorCompressor.CompressorSpecs.FanMotorEfficiency = PowerViewModel.FanMotorEfficiency;
				SimulatorCompressor.CompressorSpecs.RatedPackage = PowerViewModel.RatedPackage;
				SimulatorCompressor.CompressorSpecs.RatedUnloadPower = PowerViewModel.RatedUnloadPower;
				SimulatorCompressor.CompressorSpecs.RatedFullLoadAirendPower =
					PowerViewModel.RatedFullLoadAirendPower;
				SimulatorCompressor.CompressorSpecs.RatedUnloadPercent = PowerViewModel.RatedUnloadPercent;
				SimulatorCompressor.CompressorSpecs.IsKnownRatedPackage = PowerViewModel.IsKnownRatedPackage;
				SimulatorCompressor.CompressorSpecs.BlowDownTime = SettingsViewModel.BlowDownTime;
				SimulatorCompressor.CompressorSpecs.MechanicalDelay = SettingsViewModel.MechanicalDelay;
				SimulatorCompressor.CompressorSpecs.CycleTimeRequired = SettingsViewModel.CycleTimeRequired;
			}

			SimulatorCompressor.PowerMeasurementIncludesHp = MeasurementViewModel.PowerRatingsIncludeFanPower;
			SimulatorCompressor.HasCagiCurve = MeasurementViewModel.HasCagiCurve;
			SimulatorCompressor.HasCustomCurve = MeasurementViewModel.HasCustomCurve;
			// Builds a new list on every call, wrapping each measurement from the measurement
			// section.
			SimulatorCompressor.SimulatorMeasurements = MeasurementViewModel.Measurements.Select(x =>
				new SimulatorCompressorMeasurement(x.GetMeasurement())).ToList();
			SimulatorCompressor.UseCagiCurve = CurveTypeViewModel.UseCagiCurve;
			SimulatorCompressor.UseGenericCurve = CurveTypeViewModel.UseGenericCurve;
			SimulatorCompressor.UseCustomCurve = CurveTypeViewModel.UseCustomCurve;
			return SimulatorCompressor;
		}

		private void HasCustomCurveChanged(object sender, EventArgs eventArgs)
		{
			CurveTypeViewModel.HasCustomCurve = MeasurementViewModel.HasCustomCurve;
			// When neither a custom nor a CAGI curve is available, the curve type section falls
			// back to the generic curve.
			if (CurveTypeViewModel.HasCustomCurve == false && CurveTypeViewModel.HasCagiCurve == false)
			{
				CurveTypeViewModel.UseGenericCurve = true;
			}

			HasCurveData = CurveTypeViewModel.HasCagiCurve || CurveTypeViewModel.HasCustomCurve;
		}

		private void HasCagiCurveChanged(object sender, EventArgs eventArgs)
		{
			// Regardless of the new value, clears HasCagiCurve in every section, marks the
			// measurement section as having a custom curve and sets its fan power flag, then
			// recomputes HasCurveData from the curve type section.
			CoreViewModel.HasCagiCurve = false;
			PowerViewModel.HasCagiCurve = false;
			SpecsViewModel.HasCagiCurve = false;
			ControlTypeViewModel.HasCagiCurve = false;
			CompressorViewCagiViewModel.HasCagiCurve = false;
			MeasurementViewModel.HasCagiCurve = false;
			MeasurementViewModel.HasCustomCurve = true;
			SettingsViewModel.HasCagiCurve = false;
			MeasurementViewModel.PowerRatingsIncludeFanPower = true;
			HasCurveData = CurveTypeViewModel.HasCagiCurve || CurveTypeViewModel.HasCustomCurve;
		}

		private void RatedPackageChanged(object sender, EventArgs eventArgs)
		{
			// These four handlers keep the measurement section's full-load power, unload power,
			// pressure and flow in step with the rated values edited elsewhere.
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

		private void UpdateIsExistingCompressorKey()
		{
			// Without a selected control type, no key can be formed, so the flag keeps its
			// previous value.
			if (ControlTypeViewModel?.ControlType == null)
			{
				return;
			}

			// Guid.Empty is passed as the id, and CoreViewModel.Type must be non-null here.
			IsExistingCompressorKey = _uniqueLibraryCompressorValidator.GetIsExistingCompressorKey(Guid.Empty, CoreViewModel.ModelNumber, CoreViewModel.Manufacturer, CoreViewModel.Type.Name, ControlTypeViewModel.ControlType.Name);
		}

		protected virtual void OnSaveCompressorClicked(SimulatorCagiCompressorViewModel e)
		{
			// Refreshed before the event is raised so that handlers read the current edits from
			// SimulatorCompressor.
			SimulatorCompressor = GetSimulatorCompressor();
			SaveCompressorClicked?.Invoke(this, e);
		}

		protected virtual void OnCancelClicked()
		{
			// The view model is passed both as sender and as event argument.
			CancelClicked?.Invoke(this, this);
		}
	}
}
