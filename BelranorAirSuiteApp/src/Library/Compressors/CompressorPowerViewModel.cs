/*
 * Edits a compressor's power figures, with per-property range checks through IDataErrorInfo.
 * Setters chain into recalculations, and IsKnownRatedPackage picks the direction: when true the
 * package is entered and airend power derived, otherwise airend power is entered and the package
 * derived. Unload power and unload percent derive each other from the package, writing the other's
 * backing field directly so the two setters never call each other. PopulateCompressorInfo loads an
 * ICompressor and UpdateEntity writes back, converting power through IPowerUnitService; ChangeType
 * and ChangeControlType reset the default unload percent.
 */
using System;
using System.ComponentModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class CompressorPowerViewModel : ValidatedViewModel, IDataErrorInfo
    {
        private readonly IPowerUnitService _powerUnitService;
        /// <summary>
        /// Unit display name, read once in the constructor; the three tag properties build their
        /// labels from this cached value.
        /// </summary>
        private readonly string _powerUnits;
        private bool _isDryer;
        private bool _isCentrifugal;
        private bool _hasCagiCurve;
        private bool _isOnOff;
        private bool _isFanEfficiencyEnabled;
        private bool _isKnownRatedPackage;
        private decimal _nominalPower;
        private decimal _mainMotorEfficiency;
        private decimal _ratedPackage;
        private decimal _ratedFullLoadAirendPower;
        private decimal _auxPower;
        private decimal _fanMotorEfficiency;
        /// <summary>
        /// This field and _ratedUnloadPercent are also written directly by the unload calculations,
        /// which bypasses change notification.
        /// </summary>
        private decimal _ratedUnloadPower;
        private decimal _ratedUnloadPercent;
        private RelayCommand _ratedPackageLostFocus;
        private RelayCommand _ratedFullLoadFocus;
        /// <summary>
        /// The last type and control type passed in; together they choose the default unload
        /// percent and whether the compressor counts as a dryer.
        /// </summary>
        private CompressorType _type;
        private CompressorControlType _controlType;

        public CompressorPowerViewModel(IPowerUnitService powerUnitService)
        {
            // Assigned first because the property setters below can already reach calculations
            // that call the power unit service.
            _powerUnitService = powerUnitService;
            MainMotorEfficiency = 25;
            FanMotorEfficiency = 25;
            RatedUnloadPercent = 25;
            IsKnownRatedPackage = true;
            NominalPower = DefaultDecimal.UnsetValue;
            RatedPackage = DefaultDecimal.UnsetValue;
            RatedFullLoadAirendPower = DefaultDecimal.UnsetValue;
            AuxPower = DefaultDecimal.UnsetValue;
            RatedUnloadPower = DefaultDecimal.UnsetValue;
            _powerUnits = _powerUnitService.GetPower().UnitDisplayName;
        }

        /// <summary>
        /// Invoked with null event args after RatedPackage changes; RatedUnloadPowerChanged
        /// likewise fires after the unload power changes, whether it was set directly or derived
        /// from the percent.
        /// </summary>
        public EventHandler RatedPackageChanged { get; set; }
        public EventHandler RatedUnloadPowerChanged { get; set; }
        
        public bool IsDryer
        {
            get => _isDryer;
            set => Set(ref _isDryer, value);
        }

        public bool IsCentrifugal
        {
            get => _isCentrifugal;
            set => Set(ref _isCentrifugal, value);
        }

        public bool HasCagiCurve
        {
            get => _hasCagiCurve;
            set => Set(ref _hasCagiCurve, value);
        }

        public bool IsOnOff
        {
            get => _isOnOff;
            set => Set(ref _isOnOff, value);
        }

        public bool IsFanEfficiencyEnabled
        {
            get => _isFanEfficiencyEnabled;
            set => Set(ref _isFanEfficiencyEnabled, value);
        }

        public bool IsKnownRatedPackage
        {
            get => _isKnownRatedPackage;
            set
            {
                // IsRatedFullLoadAirendPower is derived from this flag, so bindings are told that
                // it changed as well.
                if (Set(ref _isKnownRatedPackage, value))
                {
                    // ReSharper disable once ExplicitCallerInfoArgument
                    RaisePropertyChanged("IsRatedFullLoadAirendPower");
                }
            }
        }

        public bool IsRatedFullLoadAirendPower => !IsKnownRatedPackage;

        public string NominalPowerTag => $"Nominal Power ({_powerUnits})";

        public decimal NominalPower
        {
            get => _nominalPower;
            set => Set(ref _nominalPower, value);
        }

        public decimal MainMotorEfficiency
        {
            get => _mainMotorEfficiency;
            set
            {
                if (Set(ref _mainMotorEfficiency, value))
                {
                    // A new main efficiency changes whichever side, package or airend power, is
                    // derived in the current mode.
                    CalculatePowerOutput();
                }
            }
        }

        public decimal RatedPackage
        {
            get => _ratedPackage;
            set
            {
                if (Set(ref _ratedPackage, value))
                {
                    // CalculateUnload writes the unload backing fields directly, so their
                    // notifications are raised by hand on the next lines.
                    CalculateUnload();
                    // ReSharper disable ExplicitCallerInfoArgument
                    RaisePropertyChanged("RatedUnloadPower");
                    RaisePropertyChanged("RatedUnloadPercent");
                    // ReSharper restore ExplicitCallerInfoArgument
                    RatedPackageChanged?.Invoke(this,null);
                }
            }
        }

        public string RatedFullLoadAirendPowerTag
        {
            get
            {
                // For horsepower the label puts a leading b before the unit, giving 'bHP'; any
                // other unit is shown by its display name alone.
                return _powerUnits != "HP" ? $"Rated Full Load Airend Power ({_powerUnits})" : $"Rated Full Load Airend Power (b{_powerUnits})";
            }
        }

        public decimal RatedFullLoadAirendPower
        {
            get => _ratedFullLoadAirendPower;
            set => Set(ref _ratedFullLoadAirendPower, value);
        }

        public string AuxPowerTag => $"Fan/Aux Power ({_powerUnits})";

        public decimal AuxPower
        {
            get => _auxPower;
            set
            {
                if (Set(ref _auxPower, value))
                {
                    // The fan efficiency is adjusted first so that the recalculation uses a value
                    // matching the new aux power.
                    SetFanMotorEfficiency();
                    CalculatePowerOutput();
                }
            }
        }

        private void SetFanMotorEfficiency()
        {
            // With no aux power the aux term is zero whatever the fan efficiency, so it is pinned
            // to 100 and disabled; 100 satisfies the non-zero guards in both formulas, and its own
            // setter recalculates too.
            if (AuxPower == decimal.Zero)
            {
                IsFanEfficiencyEnabled = false;
                FanMotorEfficiency = 100;
            }
            else
                IsFanEfficiencyEnabled = true;
        }

        public decimal FanMotorEfficiency
        {
            get => _fanMotorEfficiency;
            set
            {
                if (Set(ref _fanMotorEfficiency, value))
                {
                    CalculatePowerOutput();
                }
            }
        }

        public decimal RatedUnloadPower
        {
            get => _ratedUnloadPower;
            set
            {
                if (Set(ref _ratedUnloadPower, value))
                {
                    // CalculateUnloadPercent writes _ratedUnloadPercent directly, so the percent
                    // notification is raised here; for a dryer it returns early and the percent
                    // keeps its old value.
                    CalculateUnloadPercent();
                    RaisePropertyChanged("RatedUnloadPercent");
                    RatedUnloadPowerChanged?.Invoke(this,null);
                }                
            }
        }

        public decimal RatedUnloadPercent
        {
            get => _ratedUnloadPercent;
            set
            {
                if (Set(ref _ratedUnloadPercent, value))
                {
                    // This writes _ratedUnloadPower directly and raises RatedUnloadPowerChanged
                    // itself, so only the property notification is added here; writing fields
                    // instead of setters stops power and percent from updating each other in a
                    // loop.
                    CalculateRatedUnloadPower();
                    RaisePropertyChanged("RatedUnloadPower");
                }
            }
        }

        /// <summary>
        /// Created on first read and cached; it recalculates the airend power from the package,
        /// which does nothing unless IsKnownRatedPackage is true.
        /// </summary>
        public RelayCommand RatedPackageFocusCommand => _ratedPackageLostFocus ?? (_ratedPackageLostFocus = new RelayCommand(() =>
        {
            CalculateRatedFullLoadAirendPower();
        }));

        /// <summary>
        /// Counterpart for the airend field: it recalculates the package, which only runs when
        /// IsKnownRatedPackage is false.
        /// </summary>
        public RelayCommand RatedFullLoadFocusCommand => _ratedFullLoadFocus ?? (_ratedFullLoadFocus = new RelayCommand(() =>
        {
            CalculateRatedPackage();
        }));

        /// <summary>
        /// There is no whole-object error; validation is done per property through the indexer.
        /// </summary>
        public string Error => string.Empty;

        public string this[string columnName]
        {
            get
            {
                // An empty string marks the property as valid, and property names not listed below
                // always pass.
                var result = string.Empty;
                switch (columnName)
                {
                    case "NominalPower":
                        if (NominalPower < decimal.Zero)
                            result = "Nominal Power must be greater than or equal to 0.";
                        break;
                    case "MainMotorEfficiency":
                        // Efficiencies are percentages above 0 up to and including 100; for
                        // example 0 and 100.5 fail, while 100 passes.
                        if (MainMotorEfficiency <= decimal.Zero || MainMotorEfficiency > 100)
                            result = "Main motor efficiency must be between 0% and 100%.";
                        break;
                    case "RatedPackage":
                        if (RatedPackage <= decimal.Zero)
                            result = "Rated package must be greater than 0.";
                        break;
                    case "RatedFullLoadAirendPower":
                        if (RatedFullLoadAirendPower <= decimal.Zero)
                            result = "Rated full airend power must be greater than 0.";
                        break;
                    case "AuxPower":
                        if (AuxPower < decimal.Zero)
                            result = "Aux power must be greater than or equal to 0.";
                        break;
                    case "FanMotorEfficiency":
                        if (FanMotorEfficiency <= decimal.Zero || FanMotorEfficiency > 100)
                            result = "Fan/Aux motor efficiency must be between 0% and 100%.";
                        break;
                    case "RatedUnloadPower":
                        if (RatedUnloadPower < 0)
                            result = "Rated Unload Power must be greater than or equal to 0.";
                        // This is checked after the negative test, so its message wins when both
                        // apply; for example, 30 against a package of 25 fails.
                        if (RatedUnloadPower > RatedPackage)
                            result = "Rated Unload Power must be less than Rated Package.";
                        break;
                    case "RatedUnloadPercent":
                        if (RatedUnloadPercent < 0)
                            result = "Rated unload percent must be greater than or equal to 0.";
                        if (RatedUnloadPercent > 100)
                            result = "Rated unload percent must not be greater than 100%.";
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// Recomputes the derived side: airend power in known-package mode, otherwise the package.
        /// </summary>
        private void CalculatePowerOutput()
        {
            if (IsKnownRatedPackage)
                CalculateRatedFullLoadAirendPower();
            else
                CalculateRatedPackage();
        }

        private void CalculateRatedPackage()
        {
            if (IsKnownRatedPackage)
                return;

            // Both inputs must be set and both efficiencies non-zero, since the efficiencies are
            // divisors below.
            if (RatedFullLoadAirendPower == DefaultDecimal.UnsetValue || AuxPower == DefaultDecimal.UnsetValue || FanMotorEfficiency <= decimal.Zero || MainMotorEfficiency <= decimal.Zero)
                return;

            var fanMotorEfficiency = FanMotorEfficiency / 100;
            var mainMotorEfficiency = MainMotorEfficiency / 100;
            var power = _powerUnitService.GetPowerByCurrentUnits(RatedFullLoadAirendPower);
            var aux = _powerUnitService.GetPowerByCurrentUnits(AuxPower);

            // Package in kilowatts = airend kW / main efficiency + aux kW / fan efficiency; for
            // example, 90 kW at 90% plus 4 kW at 80% gives 100 + 5 = 105. Assigned through the
            // setter, so the unload values and RatedPackageChanged follow.
            RatedPackage = power.GetValueAsKiloWatts() / mainMotorEfficiency + aux.GetValueAsKiloWatts() / fanMotorEfficiency;
        }

        private void CalculateRatedFullLoadAirendPower()
        {
            if (!IsKnownRatedPackage)
                return;

            var aux = _powerUnitService.GetPowerByCurrentUnits(AuxPower);
            var fanMotorEfficiency = FanMotorEfficiency / 100;
            var mainMotorEfficiency = MainMotorEfficiency / 100;

            // The fan efficiency is the only divisor, so zero is excluded for it; the main
            // efficiency only multiplies.
            if (RatedPackage != DefaultDecimal.UnsetValue && AuxPower != DefaultDecimal.UnsetValue && FanMotorEfficiency != DefaultDecimal.UnsetValue && FanMotorEfficiency != decimal.Zero && MainMotorEfficiency != DefaultDecimal.UnsetValue)
            {
                // Inverse of the package formula: (package - aux kW / fan efficiency) * main
                // efficiency; for example, (105 - 4 / 0.8) * 0.9 = 90 kW.
                var fullAirendKilowatts = new PowerKiloWatts { Value = (RatedPackage - aux.GetValueAsKiloWatts() / fanMotorEfficiency) * mainMotorEfficiency };
                var powerUnit = _powerUnitService.GetPower();
                // The kilowatt result is converted to the current display unit; for any other unit
                // type the airend power is left unchanged.
                switch (powerUnit)
                {
                    case PowerHp powerHp:
                        RatedFullLoadAirendPower = fullAirendKilowatts.GetValueAsHorsePower();
                        break;
                    case PowerKiloWatts powerKiloWatts:
                        RatedFullLoadAirendPower = fullAirendKilowatts.Value;    
                        break;
                }
            }
        }

        /// <summary>
        /// Re-derives one unload value after the package changes: an existing unload power wins and
        /// yields a new percent, otherwise the percent yields a new power. Nothing happens when the
        /// package, or both unload values, are unset.
        /// </summary>
        private void CalculateUnload()
        {
            if (RatedPackage == DefaultDecimal.UnsetValue)
                return;
            
            var hasRatedUnloadPower = RatedUnloadPower != DefaultDecimal.UnsetValue;
            if (RatedUnloadPercent == DefaultDecimal.UnsetValue && !hasRatedUnloadPower)
                return;

            if (hasRatedUnloadPower)
                CalculateUnloadPercent();
            else
                CalculateRatedUnloadPower();
        }

        private void CalculateUnloadPercent()
        {
            if (RatedUnloadPower == DefaultDecimal.UnsetValue || RatedPackage == DefaultDecimal.UnsetValue || RatedPackage==decimal.Zero || IsDryer)
                return;

            // For example, 26.25 / 105 * 100 = 25. This is skipped for dryers and for a zero
            // package, which would divide by zero.
            _ratedUnloadPercent = RatedUnloadPower / RatedPackage * 100;
        }

        private void CalculateRatedUnloadPower()
        {
            if (RatedUnloadPercent == DefaultDecimal.UnsetValue || RatedPackage == DefaultDecimal.UnsetValue || IsDryer)
                return;

            // For example, 25 / 100 * 105 = 26.25; writing the field keeps the RatedUnloadPower
            // setter from recomputing the percent.
            _ratedUnloadPower =  RatedUnloadPercent / 100 * RatedPackage;
            RatedUnloadPowerChanged?.Invoke(this,null);
        }

        /// <summary>
        /// Clears each power input through its setter, so bindings are notified and the
        /// recalculations and change events run just as for user edits.
        /// </summary>
        public void ResetPowerInputs()
        {
            RatedUnloadPower = DefaultDecimal.UnsetValue;
            RatedUnloadPercent = DefaultDecimal.UnsetValue;
            NominalPower = DefaultDecimal.UnsetValue;
            MainMotorEfficiency = DefaultDecimal.UnsetValue;
            RatedPackage = DefaultDecimal.UnsetValue;
            RatedFullLoadAirendPower = DefaultDecimal.UnsetValue;
            AuxPower = DefaultDecimal.UnsetValue;
            FanMotorEfficiency = DefaultDecimal.UnsetValue;            
        }

        /// <summary>
        /// Order matters: the mode and the unload values are set before the package, because the
        /// package setter recalculates from them; the percent before the power, so that a power
        /// worked out from the percent and an earlier package is overwritten by the loaded one.
        /// </summary>
        public void PopulateCompressorInfo(ICompressor selectedCompressor)
        {
            HasCagiCurve = selectedCompressor.HasCagiCurve;
            IsKnownRatedPackage = selectedCompressor.CompressorSpecs.IsKnownRatedPackage;
            RatedUnloadPercent = selectedCompressor.CompressorSpecs.RatedUnloadPercent;
            RatedUnloadPower = selectedCompressor.CompressorSpecs.RatedUnloadPower;
            // Nominal, airend and aux power are turned into display units with GetPower, and
            // UpdateEntity writes them back in standard units; the package, efficiencies and
            // unload values are copied as they are.
            NominalPower = _powerUnitService.GetPower(selectedCompressor.NominalHp).Value;
            MainMotorEfficiency = selectedCompressor.CompressorSpecs.MainMotorEfficiency;
            RatedPackage = selectedCompressor.CompressorSpecs.RatedPackage;
            RatedFullLoadAirendPower = _powerUnitService.GetPower(selectedCompressor.CompressorSpecs.RatedFullLoadAirendPower).Value;
            AuxPower = _powerUnitService.GetPower(selectedCompressor.CompressorSpecs.AuxPower).Value;
            FanMotorEfficiency = selectedCompressor.CompressorSpecs.FanMotorEfficiency;

            // Once every value is loaded, the derived side is recomputed from the complete set,
            // replacing the stored value.
            if (IsKnownRatedPackage)
            {
                CalculateRatedFullLoadAirendPower();
            }
            else
            {
                CalculateRatedPackage();
            }
            // IsDryer depends on the type last passed to ChangeType, not on the loaded compressor.
            SetIsDryer();            
        }

        public void UpdateEntity(ICompressor selectedCompressor)
        {
            // Nominal, airend and aux power go back through GetValueAsStandard; the package,
            // efficiencies, unload values and mode are stored as they are held.
            selectedCompressor.NominalHp = _powerUnitService.GetPowerByCurrentUnits(NominalPower).GetValueAsStandard();
            selectedCompressor.CompressorSpecs.MainMotorEfficiency = MainMotorEfficiency;
            selectedCompressor.CompressorSpecs.RatedPackage = RatedPackage;
            selectedCompressor.CompressorSpecs.RatedFullLoadAirendPower = _powerUnitService.GetPowerByCurrentUnits(RatedFullLoadAirendPower).GetValueAsStandard();
            selectedCompressor.CompressorSpecs.AuxPower = _powerUnitService.GetPowerByCurrentUnits(AuxPower).GetValueAsStandard();
            selectedCompressor.CompressorSpecs.FanMotorEfficiency = FanMotorEfficiency;
            selectedCompressor.CompressorSpecs.RatedUnloadPower = RatedUnloadPower;
            selectedCompressor.CompressorSpecs.RatedUnloadPercent = RatedUnloadPercent;
            selectedCompressor.CompressorSpecs.IsKnownRatedPackage = IsKnownRatedPackage;
        }

        public void ChangeType(CompressorType type)
        {
            // Stored first because both calls below read _type.
            _type = type;
            SetDefaultRatedUnloadPercent();            
            SetIsDryer();
        }

        public void SetIsDryer()
        {
            // Only a type named exactly "Dryer" counts as a dryer; a null type does not.
            IsDryer = _type != null && _type.Name == "Dryer";
        }
        
        public void ChangeControlType(CompressorControlType controlType)
        {
            _controlType = controlType;
            SetDefaultRatedUnloadPercent();
            // A null control type counts as not on/off.
            IsOnOff = controlType?.IsOnOff ?? false;
        }

        private void SetDefaultRatedUnloadPercent()
        {
            // Assigned through the setter, so the unload power is re-derived from the package. The
            // default is 25 until both type and control type are known; reciprocating with
            // load/unload or step control gives 15, variable speed drive or on/off gives 0, and
            // anything else gives 25.
            if (_type == null || _controlType == null)
                RatedUnloadPercent = 25;
            else if (_type.IsReciprocating && _controlType.IsLoadUnloadOrStep)
                RatedUnloadPercent = 15;
            else if (_controlType.IsVariableSpeedDrive || _controlType.IsOnOff)
                RatedUnloadPercent = 0;
            else
                RatedUnloadPercent = 25;
        }

        /// <summary>
        /// A wrapper with an event-handler signature, so that ChangeType can be subscribed to an
        /// event carrying a CompressorType.
        /// </summary>
        public void TypeChanged(object sender, CompressorType e)
        {
            ChangeType(e);
        }

        public void MeasurementViewModelOnDryerSlopeChanged(object sender, DryerUnloadPowerInput e)
        { 
            // Takes the straight line through the full-load and minimum points to zero flow: full
            // power minus slope times full flow. For example, full 50 at flow 500 and minimum 30
            // at flow 100 give slope 20 / 400 = 0.05, and 50 - 0.05 * 500 = 25. Equal flows make
            // the decimal division throw. The setter raises RatedUnloadPowerChanged, but the
            // percent is not re-derived while IsDryer is true.
            RatedUnloadPower = e.FullLoadPoint.PowerMeasurement - ((e.FullLoadPoint.PowerMeasurement - e.MinimumPoint.PowerMeasurement) / (e.FullLoadPoint.FlowMeasurement - e.MinimumPoint.FlowMeasurement) * e.FullLoadPoint.FlowMeasurement);
        }
    }
}
