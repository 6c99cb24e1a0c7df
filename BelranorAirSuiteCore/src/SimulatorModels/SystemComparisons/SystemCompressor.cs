/*
 * Models one compressor inside a simulated system comparison. It is built from any ICompressor,
 * such as a library or audit compressor, or by copying another SystemCompressor. Measurements are
 * stored as SimulatorCompressorMeasurement rows, and the Measurements property converts them to
 * and from CompressorMeasurement on every read and write. The ICompressor constructor copies the
 * specs, curve flags and measurements, resets the pressures to the unset marker, and fills default
 * cycle settings when the specs have no cycle time. Three copy methods produce a library
 * Compressor, a renamed compressor, or a copy attached to another simulator system with fresh ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Core.Simulators;
using Newtonsoft.Json;

namespace Belranor.AirSuite.Core.SimulatorModels.SystemComparisons
{
    public class SystemCompressor : BaseEntity, ICompressor
    {
        /// <summary>
        /// Backing field for SimulatorMeasurements, created on first read so the property never
        /// returns null.
        /// </summary>
        private ICollection<SimulatorCompressorMeasurement> _simulatorMeasurements;

        /// <summary>
        /// Starts a blank compressor as on, with NominalHp set to the unset marker and CoolingType
        /// set to an empty string rather than null.
        /// </summary>
        public SystemCompressor()
        {
            IsOn = true;
            NominalHp = DefaultDecimal.UnsetValue;
            CoolingType = string.Empty;
        }

        /// <summary>
        /// Copies a single compressor off of an Audit System that was created during an Audit Import and
        /// Updates.
        /// </summary>
        public SystemCompressor(AuditCompressor compressor)
            : this((ICompressor)compressor)
        {
            // The chained constructor sets Name to empty, so the audit name is applied here
            // afterwards. The audit compressor's Id is kept in OriginalLibraryCompressorId, which
            // is not mapped to a column.
            Name = compressor.Name;
            IsOn = true;
            OriginalLibraryCompressorId = compressor.Id;
        }

        /// <summary>
        /// Builds a simulator compressor from any ICompressor. Its Measurements and CompressorSpecs
        /// must not be null, because both are read or copied without a check.
        /// </summary>
        public SystemCompressor(ICompressor compressor)
        {
            UseCagiCurve = compressor.UseCagiCurve;
            UseCustomCurve = compressor.UseCustomCurve;
            // The generic curve is selected only when neither the CAGI nor the custom curve is in
            // use. For example, if both flags are false, UseGenericCurve becomes true.
            UseGenericCurve = !UseCagiCurve && !UseCustomCurve;
            // Goes through the Measurements setter, which turns each copied CompressorMeasurement
            // into a SimulatorCompressorMeasurement.
            Measurements = compressor.Measurements.Select(x => x.Copy()).ToList();
            Name = string.Empty;
            HasCagiCurve = compressor.HasCagiCurve;
            HasCustomCurve = compressor.HasCustomCurve;
            PowerMeasurementIncludesHp = compressor.PowerMeasurementIncludesHp;
            Manufacturer = compressor.Manufacturer;
            ModelNumber = compressor.ModelNumber;
            Type = compressor.Type;
            Stages = compressor.Stages;
            ControlType = compressor.ControlType;
            CompressorSpecs = compressor.CompressorSpecs.Copy();
            // SetSettings reads Type and ControlType, so this check must stay after both are
            // assigned above. Specs that already have a cycle time keep their own values.
            if (CompressorSpecs.CycleTimeRequired == DefaultDecimal.UnsetValue)
            {
                SetSettings();
            }

            NominalHp = compressor.NominalHp;
            // Pressures are not taken from the source compressor and start as the unset marker.
            LoadPressure = DefaultDecimal.UnsetValue;
            UnloadPressure = DefaultDecimal.UnsetValue;

            IsTrim = false;
            IsOn = true;
            CoolingType = compressor.CoolingType ?? string.Empty;
        }

        /// <summary>
        /// Fills StartsPerHour, BlowDownTime and MechanicalDelay from the compressor type and
        /// whether it is variable speed. The first matching branch wins, and CycleTimeRequired is
        /// then derived from the chosen values. For example, a type not named here with a "Variable
        /// Speed Drive" control gets 60 starts, a 25 blowdown and a 5 delay, which gives a cycle
        /// time of 30.
        /// </summary>
        private void SetSettings()
        {
            // Both reciprocating types take these values whatever their control type is.
            if (Type == "Lubricated Reciprocating" || Type == "Oil Free Reciprocating")
            {
                CompressorSpecs.StartsPerHour = 4;
                CompressorSpecs.BlowDownTime = 0.0M;
                CompressorSpecs.MechanicalDelay = 3;
            }
            else if (Type == "Oil Free Rotary Screw" && !IsVsd())
            {
                CompressorSpecs.StartsPerHour = 4;
                CompressorSpecs.BlowDownTime = 0.0M;
                CompressorSpecs.MechanicalDelay = 5;
            }
            else if (Type == "Oil Free Rotary Screw" && IsVsd())
            {
                CompressorSpecs.StartsPerHour = 20;
                CompressorSpecs.BlowDownTime = 0.0M;
                CompressorSpecs.MechanicalDelay = 5;
            }
            else if (!IsVsd())
            {
                CompressorSpecs.StartsPerHour = 4;
                CompressorSpecs.BlowDownTime = 25;
                CompressorSpecs.MechanicalDelay = 5;
            }
            else
            {
                CompressorSpecs.StartsPerHour = 60;
                CompressorSpecs.BlowDownTime = 25;
                CompressorSpecs.MechanicalDelay = 5;
            }
            // Cycle time is the blowdown time plus the mechanical delay. For example, an oil free
            // rotary screw on a VSD gets 0 + 5 = 5.
            CompressorSpecs.CycleTimeRequired = CompressorSpecs.BlowDownTime + CompressorSpecs.MechanicalDelay;
        }


        /// <summary>
        /// Exact, case-sensitive match against the two variable speed control type strings. Any
        /// other spelling counts as fixed speed.
        /// </summary>
        private bool IsVsd()
        {
            return ControlType == "Variable Speed Drive" || ControlType == "Variable Speed With Var. Displacement";
        }

        /// <summary>
        /// Sort Column Time. Also Eagerly loads INSTANT.
        /// </summary>
        public Guid SimulatorSystemId { get; set; }

        /// <summary>
        /// Sort Column.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Not Mapped Column.
        /// </summary>
        [NotMapped]
        public Guid OriginalLibraryCompressorId { get; set; }

        /// <summary>
        /// Required string (INSTANT ONLY)
        /// </summary>
        [StringLength(100)]
        public string Name { get; set; }

        /// <summary>
        /// Required string
        /// </summary>
        [Required]
        [StringLength(150)]
        public string Manufacturer { get; set; }

        /// <summary>
        /// Required string
        /// </summary>
        [Required]
        [StringLength(150)]
        public string ModelNumber { get; set; }

        /// <summary>
        /// Required string
        /// </summary>
        [Required]
        [StringLength(150)]
        public string Type { get; set; }

        /// <summary>
        /// Copied from the source in the ICompressor constructor, but not carried by any of the
        /// copy methods below.
        /// </summary>
        public bool PowerMeasurementIncludesHp { get; set; }

        /// <summary>
        /// Eager Loads INSTANT.
        /// </summary>
        [JsonProperty(Order = 1)]
        public virtual ICollection<SimulatorCompressorMeasurement> SimulatorMeasurements
        {
            // Creates an empty list on first access, so callers can add measurements without a
            // null check.
            get { return _simulatorMeasurements ?? (_simulatorMeasurements = new List<SimulatorCompressorMeasurement>()); }
            set { _simulatorMeasurements = value; }
        }

        /// <summary>
        /// Not Mapped (INSTANT ONLY) OX Json Only
        /// </summary>
        [NotMapped]
        public ICollection<CompressorMeasurement> Measurements
        {
            // Builds a new list on each read, so adding to the returned collection does not change
            // the compressor. Changes must be assigned back through the setter.
            get
            {
                var measurementList = new List<CompressorMeasurement>();
                SimulatorMeasurements.ToList().ForEach(sim => measurementList.Add(new CompressorMeasurement(sim)));
                return measurementList;
            }
            set
            {
                // Replaces the whole stored collection with converted rows. A null value makes
                // Select throw.
                SimulatorMeasurements = new List<SimulatorCompressorMeasurement>(value.Select(x => new SimulatorCompressorMeasurement(x)));
            }
        }


        /// <summary>
        /// Required value.
        /// </summary>
        [Required]
        public int Stages { get; set; }

        /// <summary>
        /// Required string
        /// </summary>
        [Required]
        [StringLength(150)]
        public string ControlType { get; set; }

        /// <summary>
        /// OX Includes a CoolingType string regardless.
        /// </summary>
        [JsonProperty(Order = 2)]
        public string CoolingType { get; set; }

        /// <summary>
        /// Required value. OX Includes a NomHp value regardless.
        /// </summary>
        [Required]
        public decimal NominalHp { get; set; }

        /// <summary>
        /// Database Column.
        /// </summary>
        public Guid CompressorSpecsId { get; set; }

        /// <summary>
        /// Needs to be manually Loaded OX. NOT MAPPED. NULLABLE.
        /// </summary>
        /// 
        public CompressorSpecs CompressorSpecs { get; set; }

        /// <summary>
        /// Column Type (INSTANT ONLY)
        /// </summary>
        public bool HasCagiCurve { get; set; }

        /// <summary>
        /// Column Type (IS INTERNAL)
        /// </summary>
        public bool HasCustomCurve { get; set; }

        /// <summary>
        /// Column Type (IS INTERNAL)
        /// </summary>
        public bool UseCagiCurve { get; set; }

        /// <summary>
        /// Column Type (IS INTERNAL)
        /// </summary>
        public bool UseGenericCurve { get; set; }

        /// <summary>
        /// Column Type (IS INTERNAL)
        /// </summary>
        public bool UseCustomCurve { get; set; }

        /// <summary>
        /// Cost fields are not set by the constructors and are carried over only by the two Copy
        /// methods.
        /// </summary>
        public decimal InstallationCost { get; set; }

        public decimal EquipmentCost { get; set; }

        public decimal AnnualMaintenanceCost { get; set; }

        public decimal OtherAnnualCost { get; set; }

        /// <summary>
        /// Starts as the unset marker when built from an ICompressor, and is copied unchanged by
        /// both Copy methods.
        /// </summary>
        public decimal LoadPressure { get; set; }

        public decimal UnloadPressure { get; set; }

        /// <summary>
        /// Database Field.
        /// </summary>
        public bool IsOn { get; set; }

        /// <summary>
        /// Column Type (IS INTERNAL)
        /// </summary>
        public bool IsTrim { get; set; }

        /// <summary>
        /// Converts this compressor into a library Compressor. The CAGI flag is forced to false and
        /// the custom curve flag is true exactly when any measurements exist. Name, costs,
        /// pressures and the curve selections are not carried over, and null specs stay null.
        /// </summary>
        public Compressor CopyAsLibraryCompressor()
        {
            return new Compressor
            {
                Manufacturer = Manufacturer,
                Stages = Stages,
                ModelNumber = ModelNumber,
                Type = Type,
                ControlType = ControlType,
                NominalHp = NominalHp,
                HasCagiCurve = false,
                HasCustomCurve = Measurements.Any(),
                Measurements = Measurements.Select(x => x.Copy()).ToList(),
                CompressorSpecs = CompressorSpecs?.Copy()
            };
        }

        /// <summary>
        /// Copies the compressor under a new name without setting Id, Index or SimulatorSystemId.
        /// IsTrim is reset to false. CoolingType and PowerMeasurementIncludesHp are not copied, so
        /// they keep the parameterless constructor's values. Measurements pass through the getter
        /// and setter, so the copy gets newly built rows.
        /// </summary>
        public SystemCompressor Copy(string compressorName)
        {
            var compressor = new SystemCompressor
            {
                Name = compressorName,
                Manufacturer = Manufacturer,
                Stages = Stages,
                ModelNumber = ModelNumber,
                Type = Type,
                ControlType = ControlType,
                NominalHp = NominalHp,
                HasCagiCurve = HasCagiCurve,
                HasCustomCurve = HasCustomCurve,
                Measurements = Measurements.Select(x => x.Copy()).ToList(),
                CompressorSpecs = CompressorSpecs?.Copy(),
                InstallationCost = InstallationCost,
                EquipmentCost = EquipmentCost,
                AnnualMaintenanceCost = AnnualMaintenanceCost,
                OtherAnnualCost = OtherAnnualCost,
                LoadPressure = LoadPressure,
                UnloadPressure = UnloadPressure,
                IsOn = IsOn,
                IsTrim = false,
                UseCagiCurve = UseCagiCurve,
                UseCustomCurve = UseCustomCurve,
                UseGenericCurve = UseGenericCurve,
            };
            return compressor;
        }

        /// <summary>
        /// Used by SimulatorSystem.Copy to attach a duplicate to the system's new id. The copy gets
        /// a new Id but keeps Index and DateCreated. Each measurement is copied with CopyWithNewId,
        /// and IsTrim is reset to false.
        /// </summary>
        public SystemCompressor Copy(Guid simulatorSystemId)
        {
            var copy = new SystemCompressor
            {
                Id = Guid.NewGuid(),
                Index = Index,
                SimulatorSystemId = simulatorSystemId,
                Name = Name,
                Manufacturer = Manufacturer,
                Stages = Stages,
                ModelNumber = ModelNumber,
                Type = Type,
                ControlType = ControlType,
                NominalHp = NominalHp,
                HasCagiCurve = HasCagiCurve,
                HasCustomCurve = HasCustomCurve,
                SimulatorMeasurements = SimulatorMeasurements.Select(x => x.CopyWithNewId()).ToList(),
                CompressorSpecs = CompressorSpecs?.Copy(),
                InstallationCost = InstallationCost,
                EquipmentCost = EquipmentCost,
                AnnualMaintenanceCost = AnnualMaintenanceCost,
                OtherAnnualCost = OtherAnnualCost,
                LoadPressure = LoadPressure,
                UnloadPressure = UnloadPressure,
                IsOn = IsOn,
                IsTrim = false,
                UseCagiCurve = UseCagiCurve,
                UseCustomCurve = UseCustomCurve,
                UseGenericCurve = UseGenericCurve,
                DateCreated = DateCreated,
            };
            return copy;
        }
    }
}
