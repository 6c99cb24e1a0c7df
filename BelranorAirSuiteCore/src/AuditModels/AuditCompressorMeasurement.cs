using System;
using System.ComponentModel.DataAnnotations;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// Measurement point of an audited compressor, kept apart from the library measurements.
    /// </summary>
    public class AuditCompressorMeasurement : BaseEntity2
    {
        public AuditCompressorMeasurement()
        {
        }

        /// <summary>
        /// Takes Id from the library measurement, as the simulator measurement does; CompressorId
        /// is not copied.
        /// </summary>
        public AuditCompressorMeasurement(CompressorMeasurement measurement)
        {
            Id = measurement.Id;
            Index = measurement.Index;
            PowerMeasurement = measurement.PowerMeasurement;
            FlowMeasurement = measurement.FlowMeasurement;
            PressureMeasurement = measurement.PressureMeasurement;
            Name = measurement.Name;
            IsDefaultMeasurement = measurement.IsDefaultMeasurement;
        }

        public Guid CompressorId { get; set; }
        public int Index { get; set; }
        [Required]
        public string Name { get; set; }
        [Required]
        public decimal PowerMeasurement { get; set; }
        [Required]
        public decimal FlowMeasurement { get; set; }
        [Required]
        public decimal PressureMeasurement { get; set; }
        [Required]
        public bool IsDefaultMeasurement { get; set; }
    }
}
