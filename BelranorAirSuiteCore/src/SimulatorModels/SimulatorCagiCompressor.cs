/*
 * Represents a compressor in a basic comparison, either built from a library Compressor or entered
 * as a simulated one, with ratings, display settings, costs, curve flags, specs and measured
 * points. Measured points are stored as SimulatorCompressorMeasurement items and exposed through
 * the unmapped Measurements view, which converts them to and from CompressorMeasurement. SetValues
 * merges edits from another instance in place, CopyAsLibraryCompressor turns it back into a
 * library Compressor, and Copy duplicates it under another comparison id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Core.Simulators;

namespace Belranor.AirSuite.Core.SimulatorModels
{
    public class SimulatorCagiCompressor : BaseEntity, ICompressor
    {
        #region Fields

        private ICollection<SimulatorCompressorMeasurement> _simulatorMeasurements;
        #endregion

        #region Constructors
        public SimulatorCagiCompressor()
        {
            // A compressor made with this constructor counts as simulated and has a fresh,
            // non-null CompressorSpecs.
            IsSimulated = true;
            LoadPressure = DefaultDecimal.UnsetValue;
            UnloadPressure = DefaultDecimal.UnsetValue;
            NominalHp = DefaultDecimal.UnsetValue;
            CompressorSpecs = new CompressorSpecs();
        }

        /// <summary>
        /// Builds a compressor from a library compressor. If the library CompressorSpecs is null,
        /// empty specs are used.
        /// </summary>
        public SimulatorCagiCompressor(Compressor libraryCompressor)
        {
            // libraryCompressor must be non-null, and so must its Measurements, because the
            // Measurements setter enumerates them.
            OriginalLibraryCompressorId = libraryCompressor.Id;
            // The display name joins model and maker: ModelNumber "M1" and Manufacturer "Maker"
            // give "M1 - Maker".
            Name = libraryCompressor.ModelNumber + " - " + libraryCompressor.Manufacturer;
            ModelNumber = libraryCompressor.ModelNumber;
            Manufacturer = libraryCompressor.Manufacturer;
            Type = libraryCompressor.Type;
            // LoadPressure takes the library specs' RatedFullLoadPressure. With no specs, it falls
            // back to the value a new CompressorSpecs starts with.
            LoadPressure = libraryCompressor.CompressorSpecs?.RatedFullLoadPressure ?? new CompressorSpecs().RatedFullLoadPressure;
            UnloadPressure = DefaultDecimal.UnsetValue;
            NominalHp = libraryCompressor.NominalHp;
            IsSimulated = false;
            ControlType = libraryCompressor.ControlType;
            Stages = libraryCompressor.Stages;
            HasCagiCurve = libraryCompressor.HasCagiCurve;
            HasCustomCurve = libraryCompressor.HasCustomCurve;
            UseCustomCurve = libraryCompressor.UseCustomCurve;
            Measurements = libraryCompressor.Measurements;
            // The specs go through CompressorSpecs.Copy() instead of being assigned directly, and
            // null specs become a new CompressorSpecs, so CompressorSpecs is non-null after this
            // constructor.
            CompressorSpecs = libraryCompressor.CompressorSpecs != null ? libraryCompressor.CompressorSpecs.Copy() : new CompressorSpecs();
        }
        #endregion

        #region Public Properties
        public Guid SimulatorBasicComparisonId { get; set; }
        /// <summary>
        /// Id of the library compressor this was built from. The library constructor and Copy set
        /// it, while the default constructor leaves it at its default.
        /// </summary>
        [Required]
        public Guid OriginalLibraryCompressorId { get; set; }
        public int CompressorIndex { get; set; }
        [StringLength(100)] public string Name { get; set; }
        public int Index { get; set; }
        [StringLength(150)] public string Manufacturer { get; set; }
        [Required, StringLength(150)] public string ModelNumber { get; set; }
        [Required, StringLength(150)] public string Type { get; set; }
        public string CoolingType { get; set; }
        [Required] public int Stages { get; set; }
        public bool IsSimulated { get; set; }
        public string Color { get; set; }
        public int LineWidth { get; set; }
        public decimal LoadPressure { get; set; }
        public decimal UnloadPressure { get; set; }
        public bool IsOn { get; set; }
        [Required, StringLength(150)] public string ControlType { get; set; }
        [Required] public decimal NominalHp { get; set; }
        [Required] public bool HasCagiDataSheet { get; set; }
        [Required] public bool PowerMeasurementIncludesHp { get; set; }
        [Required] public decimal InstallationCost { get; set; }
        [Required] public decimal AnnualMaintenanceCost { get; set; }
        [Required] public decimal OtherAnnualCost { get; set; }
        public int ColorOrderIndex { get; set; }
        public CompressorSpecs CompressorSpecs { get; set; }

        /// <summary>
        /// Never returns null. A null backing list is replaced by a new empty List when read.
        /// </summary>
        public virtual ICollection<SimulatorCompressorMeasurement> SimulatorMeasurements
        {
            get => _simulatorMeasurements ?? (_simulatorMeasurements = new List<SimulatorCompressorMeasurement>());
            set => _simulatorMeasurements = value;
        }
        public bool HasCagiCurve { get; set; }
        public bool HasCustomCurve { get; set; }
        public bool UseCagiCurve { get; set; }
        public bool UseGenericCurve { get; set; }
        public bool UseCustomCurve { get; set; }
        /// <summary>
        /// [NotMapped] keeps this out of the entity mapping; it is a view over
        /// SimulatorMeasurements. The getter builds a new list of new CompressorMeasurement objects
        /// on every read, so adding to the returned collection changes nothing stored. The setter
        /// replaces SimulatorMeasurements with converted items and throws on null.
        /// </summary>
        [NotMapped]
        public ICollection<CompressorMeasurement> Measurements
        {
            get
            {
                var measurementList = new List<CompressorMeasurement>();
                SimulatorMeasurements.ToList().ForEach(sim =>
                {
                    measurementList.Add(new CompressorMeasurement(sim));
                });
                return measurementList;
            }
            set => SimulatorMeasurements = new List<SimulatorCompressorMeasurement>(value.Select(x => new SimulatorCompressorMeasurement(x)));
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Set the values of a SimulatorCagiCompressor.
        /// </summary>
        /// <param name="updatedCompressor"></param>
        public void SetValues(SimulatorCagiCompressor updatedCompressor)
        {
            // Copies identity, rating and control fields. Stages, CoolingType, IsSimulated,
            // display settings, cost figures, HasCagiDataSheet, PowerMeasurementIncludesHp and the
            // three curve-use flags keep their current values.
            Name = updatedCompressor.Name;
            ModelNumber = updatedCompressor.ModelNumber;
            Manufacturer = updatedCompressor.Manufacturer;
            Type = updatedCompressor.Type;
            // LoadPressure is taken from the updated specs' RatedFullLoadPressure, not from
            // updatedCompressor.LoadPressure, so updatedCompressor.CompressorSpecs must be
            // non-null.
            LoadPressure = updatedCompressor.CompressorSpecs.RatedFullLoadPressure;
            UnloadPressure = updatedCompressor.UnloadPressure;
            NominalHp = updatedCompressor.NominalHp;
            ControlType = updatedCompressor.ControlType;

            // Updates the existing specs object in place instead of replacing it, so this
            // instance's CompressorSpecs must be non-null.
            CompressorSpecs.SetValues(updatedCompressor.CompressorSpecs);

            HasCagiCurve = updatedCompressor.HasCagiCurve;
            HasCustomCurve = updatedCompressor.HasCustomCurve;
            IsOn = updatedCompressor.IsOn;

            // Measurements are merged, never removed. Items that Contains does not find, using the
            // measurement type's equality, are added. Found items are updated through the first
            // stored item with the same Id and Name, so such an item must exist, or FirstOrDefault
            // yields null.
            updatedCompressor.SimulatorMeasurements.ToList().ForEach(measurement =>
            {
                if (!SimulatorMeasurements.Contains(measurement))
                {
                    SimulatorMeasurements.Add(measurement);
                }
                else
                {
                    var calculatedMeasurement =
                        SimulatorMeasurements.FirstOrDefault(m => m.Id == measurement.Id && m.Name == measurement.Name);
                    calculatedMeasurement.SetValues(measurement);
                }
            });

        }


        /// <summary>
        /// Copy this instance of SimulatorCompressor as a new Library Compressor.
        /// </summary>
        /// <returns></returns>
        public Compressor CopyAsLibraryCompressor()
        {
            // Builds a library Compressor with no Id set. HasCagiCurve is forced to false, and
            // HasCustomCurve is true only when measurements exist. Measurements is read twice,
            // each read building a new converted list, and each item is passed through Copy. Null
            // specs stay null.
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
        /// Copy this instance of SimulatorCompressor
        /// </summary>
        /// <param name="simulatorId">Foreign key for the new </param>
        /// <returns></returns>
        public SimulatorCagiCompressor Copy(Guid simulatorId)
        {
            // Gives the copy a new Id and points it at simulatorId. Every field is carried over,
            // measurements through CopyWithNewId and specs through Copy. Unlike the constructors,
            // Copy leaves a null CompressorSpecs null.
            return new SimulatorCagiCompressor()
            {
                Id = Guid.NewGuid(),
                SimulatorBasicComparisonId = simulatorId,
                OriginalLibraryCompressorId = OriginalLibraryCompressorId,
                CompressorIndex = CompressorIndex,
                Name = Name,
                Index = Index,
                Manufacturer = Manufacturer,
                ModelNumber = ModelNumber,
                Type = Type,
                CoolingType = CoolingType,
                Stages = Stages,
                IsSimulated = IsSimulated,
                Color = Color,
                LineWidth = LineWidth,
                LoadPressure = LoadPressure,
                UnloadPressure = UnloadPressure,
                IsOn = IsOn,
                ControlType = ControlType,
                NominalHp = NominalHp,
                HasCagiDataSheet = HasCagiDataSheet,
                PowerMeasurementIncludesHp = PowerMeasurementIncludesHp,
                InstallationCost = InstallationCost,
                AnnualMaintenanceCost = AnnualMaintenanceCost,
                OtherAnnualCost = OtherAnnualCost,
                ColorOrderIndex = ColorOrderIndex,
                HasCagiCurve = HasCagiCurve,
                HasCustomCurve = HasCustomCurve,
                UseCagiCurve = UseCagiCurve,
                UseGenericCurve = UseGenericCurve,
                UseCustomCurve = UseCustomCurve,
                SimulatorMeasurements = SimulatorMeasurements.Select(x => x.CopyWithNewId()).ToList(),
                CompressorSpecs = CompressorSpecs?.Copy()
            };
        }
        #endregion

    }
}
