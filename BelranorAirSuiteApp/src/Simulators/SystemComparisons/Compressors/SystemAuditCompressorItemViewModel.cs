/*
 * A list item that snapshots a SystemCompressor's descriptive, spec and cost values into plain
 * properties when it is constructed. Its state flags are fixed: it is valid, not trim, on, and
 * labelled "On". None of its properties raise change notifications. Copying it yields an editable
 * SystemCompressorItemViewModel that wraps a copy of the held compressor.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Compressors
{
    public class SystemAuditCompressorItemViewModel : ViewModelBase, ISystemCompressorItemViewModel
    {
        /// <summary>
        /// Kept only to return from GetCompressor and to serve as the source for Copy; edits to the
        /// plain properties never reach it.
        /// </summary>
        private readonly SystemCompressor _compressor;

        public SystemAuditCompressorItemViewModel(SystemCompressor compressor)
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
            LoadPressure = LoadPressure;
            UnloadPressure = UnloadPressure;
            // These flags are constants here rather than values read from the compressor.
            IsValid = true;
            IsTrim = false;
            IsOn = true;
            OnOffLabel = "On";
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
        public bool IsTrim { get; set; }
        public bool IsOn { get; set; }
        public bool IsValid { get; set; }
        public string OnOffLabel { get; set; }
        public decimal InstallationCost { get; set; }
        public decimal EquipmentCost { get; set; }
        public decimal AnnualMaintenanceCost { get; set; }
        public decimal OtherAnnualCost { get; set; }

        public SystemCompressor GetCompressor()
        {
            return _compressor;
        }

        /// <summary>
        /// The copy is a SystemCompressorItemViewModel, so its IsOn, IsTrim and validity come from
        /// the copied compressor; for example, a copy with LoadPressure 0 is invalid.
        /// </summary>
        public ISystemCompressorItemViewModel Copy(string name)
        {
            return new SystemCompressorItemViewModel(_compressor.Copy(name));
        }
    }
}
