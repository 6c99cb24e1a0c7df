/*
 * Wraps a SystemCompressor as a list item whose IsOn and IsTrim toggles are written straight back
 * to the wrapped compressor. Every other value is copied once in the constructor and is not synced
 * afterwards. Turning the compressor on or off also refreshes OnOffLabel and raises
 * CompressorChanged, with this item as the argument.
 */
using GalaSoft.MvvmLight;
using System;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Compressors
{
    public class SystemCompressorItemViewModel : ViewModelBase, ISystemCompressorItemViewModel
    {
        /// <summary>
        /// This is the wrapped model: IsOn and IsTrim write into it, and GetCompressor returns it.
        /// </summary>
        private readonly SystemCompressor _compressor;
        private bool _isTrim;
        private bool _isOn;
        private string _onOffLabel;

        public SystemCompressorItemViewModel(SystemCompressor compressor)
        {
            _compressor = compressor;
            Name = compressor.Name;
            Manufacturer = compressor.Manufacturer;
            ModelNumber = compressor.ModelNumber;
            Type = compressor.Type;
            ControlType = compressor.ControlType;
            NominalHp = compressor.NominalHp;
            RatedFullLoadPressure = compressor.CompressorSpecs.RatedFullLoadPressure;
            RatedFullLoadCapacity = compressor.CompressorSpecs.RatedFullLoadCapacity;
            RatedPackagePower = compressor.CompressorSpecs.RatedPackage;
            Stages = compressor.Stages;
            LoadPressure = compressor.LoadPressure;
            UnloadPressure = compressor.UnloadPressure;
            // Valid only with a positive load pressure, so 0 or a negative value marks the item
            // invalid.
            IsValid = compressor.LoadPressure > 0;
            // Assigning through the property writes the same value back to the compressor. When
            // that value is true, CompressorChanged fires, but no handler can be attached yet.
            IsOn = compressor.IsOn;
            IsTrim = compressor.IsTrim;
            // Needed when IsOn is false: the field already holds false, so Set reports no change,
            // and without this call the label would stay null.
            SetOnOffLabel();
            EquipmentCost = compressor.EquipmentCost;
            InstallationCost = compressor.InstallationCost;
            AnnualMaintenanceCost = compressor.AnnualMaintenanceCost;
            OtherAnnualCost = compressor.OtherAnnualCost;
        }

        public string Name { get; set; }
        public string Manufacturer { get; set; }
        public string ModelNumber { get; set; }
        public string Type { get; set; }
        public string ControlType { get; set; }
        public decimal NominalHp { get; set; }
        public decimal RatedPackagePower { get; set; }
        public int Stages { get; set; }
        public decimal RatedFullLoadPressure { get; set; }
        public decimal RatedFullLoadCapacity { get; set; }
        public decimal LoadPressure { get; set; }
        public decimal UnloadPressure { get; set; }
        /// <summary>
        /// These four are never assigned here, so they start at zero.
        /// </summary>
        public decimal CycleTimeRequired { get; set; }
        public decimal MechanicalDelay { get; set; }
        public decimal BlowDownTime { get; set; }
        public int StartsPerHour { get; set; }
        public bool IsValid { get; set; }
        public decimal InstallationCost { get; set; }
        public decimal EquipmentCost { get; set; }
        public decimal AnnualMaintenanceCost { get; set; }
        public decimal OtherAnnualCost { get; set; }

        public bool IsTrim
        {
            get { return _isTrim; }
            set
            {
                if (Set(ref _isTrim, value))
                {
                    _compressor.IsTrim = _isTrim;
                }
            }
        }

        public bool IsOn
        {
            get { return _isOn; }
            set
            {
                // Only a real change updates the label, the model and then the listeners, in that
                // order.
                if (Set(ref _isOn, value))
                {
                    SetOnOffLabel();
                    _compressor.IsOn = _isOn;
                    OnCompressorChanged();
                }
            }
        }

        private void SetOnOffLabel()
        {
            OnOffLabel = IsOn ? "On" : "Off";
        }

        public string OnOffLabel
        {
            get { return _onOffLabel; }
            // The setter is private, so the label follows IsOn only through SetOnOffLabel.
            private set { Set(ref _onOffLabel, value); }
        }

        #region EventHandlers
        public event EventHandler<SystemCompressorItemViewModel> CompressorChanged;

        protected virtual void OnCompressorChanged()
        {
            CompressorChanged?.Invoke(this, this);
        }

        #endregion EventHandlers

        public SystemCompressor GetCompressor()
        {
            return _compressor;
        }

        public ISystemCompressorItemViewModel Copy(string name)
        {
            // The copy's curve flags are set from the source before it is wrapped. The new item
            // then reads IsOn, IsTrim and validity from the copy.
            var compressor = _compressor.Copy(name);
            compressor.HasCagiCurve = _compressor.HasCagiCurve;
            compressor.HasCustomCurve = _compressor.HasCustomCurve;
            return new SystemCompressorItemViewModel(compressor);
        }
    }
}
