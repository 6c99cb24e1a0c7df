using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Belranor.AirSuite.Core
{
    /// <summary>
    /// Base of the lookup rows, keyed by a fixed integer that the seed data supplies.
    /// </summary>
    public abstract class LookupEntity
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        /// <summary>
        /// The ids of the UnitType rows.
        /// </summary>
        public enum UnitTypeId
        {
            Distance = 1,
            Flow = 2,
            Power = 3,
            Temperature = 4,
            Volume = 5,
            Pressure = 6
        }

        /// <summary>
        /// The ids of the volume Unit rows.
        /// </summary>
        public enum VolumeUnitEnum
        {
            Gallon = 13,
            CubicFeet = 14,
            Liter = 15,
            CubicMeter = 16
        }
    }
}
