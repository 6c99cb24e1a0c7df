using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// A compressor measured in an air audit, keyed by its Id and its audit, with the data file
    /// channels its power and pressure come from.
    /// </summary>
    public class AuditCompressor : BaseEntity, ICompressor
    {
        private ICollection<AuditCompressorMeasurement> _auditMeasurements;

        #region Properties

        public Guid AirAuditId { get; set; }
        public int Index { get; set; }
        public string Name { get; set; }
        public string Manufacturer { get; set; }
        public string ModelNumber { get; set; }
        public string Type { get; set; }
        public string ControlType { get; set; }
        public string CoolingType { get; set; }
        public int Stages { get; set; }
        public decimal NominalHp { get; set; }
        public bool PowerMeasurementIncludesHp { get; set; }
        public bool IsStandby { get; set; }
        public bool HasCagiCurve { get; set; }
        public bool HasCustomCurve { get; set; }
        public bool UseCagiCurve { get; set; }
        public bool UseGenericCurve { get; set; }
        public bool UseCustomCurve { get; set; }
        public Guid PowerChannelId { get; set; }
        public bool PowerReadingIncludesFanAuxPower { get; set; }
        public decimal PowerDataFileVolts { get; set; }
        public decimal PowerDataFilePowerFactor { get; set; }
        public Guid PressureChannelId { get; set; }
        public virtual CompressorSpecs CompressorSpecs { get; set; }

        public virtual ICollection<AuditCompressorMeasurement> AuditMeasurements
        {
            get => _auditMeasurements ?? (_auditMeasurements = new List<AuditCompressorMeasurement>());
            set => _auditMeasurements = value;
        }

        /// <summary>
        /// The audit measurements as library measurements. Each read builds a new list, so changes
        /// go through the setter, which replaces AuditMeasurements.
        /// </summary>
        [NotMapped]
        public ICollection<CompressorMeasurement> Measurements
        {
            get => AuditMeasurements.Select(x => new CompressorMeasurement(x)).ToList();
            set => AuditMeasurements = value.Select(x => new AuditCompressorMeasurement(x)).ToList();
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// A new library compressor (empty Id, so the compressor service adds it) with this one's
        /// ratings, curve choice, specs and measurements; the audit's data-file settings stay behind.
        /// </summary>
        public Compressor CopyAsLibraryCompressor()
        {
            return new Compressor
            {
                Name = Name,
                Manufacturer = Manufacturer,
                ModelNumber = ModelNumber,
                Type = Type,
                ControlType = ControlType,
                CoolingType = CoolingType,
                Stages = Stages,
                NominalHp = NominalHp,
                PowerMeasurementIncludesHp = PowerMeasurementIncludesHp,
                HasCagiCurve = HasCagiCurve,
                HasCustomCurve = HasCustomCurve,
                UseCagiCurve = UseCagiCurve,
                UseGenericCurve = UseGenericCurve,
                UseCustomCurve = UseCustomCurve,
                CompressorSpecs = CompressorSpecs.Copy(),
                Measurements = Measurements.Select(x => new CompressorMeasurement
                {
                    Index = x.Index,
                    Name = x.Name,
                    PowerMeasurement = x.PowerMeasurement,
                    FlowMeasurement = x.FlowMeasurement,
                    PressureMeasurement = x.PressureMeasurement,
                    IsDefaultMeasurement = x.IsDefaultMeasurement
                }).ToList()
            };
        }

        #endregion
    }
}
