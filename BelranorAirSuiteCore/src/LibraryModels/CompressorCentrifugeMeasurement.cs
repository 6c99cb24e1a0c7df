/*
 * Describes one measured operating point of a compressor, linked by CompressorId. It holds power,
 * flow and pressure readings along with temperature, suction pressure and humidity, a name, and a
 * flag marking the default point.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Belranor.AirSuite.Core.LibraryModels
{
    public class CompressorCentrifugeMeasurement : BaseEntity
    {
        public Guid CompressorId { get; set; }
        [Required]
        public String Name { get; set; }
        [Required]
        public Decimal PowerMeasurement { get; set; }
        [Required]
        public Decimal FlowMeasurement { get; set; }
        [Required]
        public Decimal PressureMeasurement { get; set; }
        [Required]
        public Decimal Temperature { get; set; }
        [Required]
        public Decimal SuctionPressure { get; set; }
        [Required]
        public Decimal Humidity { get; set; }
        [Required]
        public Boolean IsDefaultMeasurement { get; set; }

        /// <summary>
        /// Leaves every value at its type default: zero numbers, a false flag, a null name and an
        /// empty Guid.
        /// </summary>
        public CompressorCentrifugeMeasurement() { }
    }
}
