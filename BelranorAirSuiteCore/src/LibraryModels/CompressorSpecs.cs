/*
 * Holds the rated performance and cycling parameters for one compressor, keyed by its own Guid Id.
 * The constructor fills values that are not yet known with DefaultDecimal.UnsetValue. It gives
 * fixed starting figures to the efficiencies, unload percent, starts per hour and part-load power
 * points. Copy makes a new record with a fresh Id and creation time. SetValues overwrites an
 * existing record's values without touching Id or DateCreated.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Belranor.AirSuite.Core.LibraryModels
{
    public class CompressorSpecs
    {
        /// <summary>
        /// RatedFullLoadCapacity is not set here, so it starts at zero rather than at the unset
        /// marker like the other rated values; DateCreated is taken in UTC.
        /// </summary>
        public CompressorSpecs() {
            RatedPackage = DefaultDecimal.UnsetValue;
            RatedFullLoadAirendPower = DefaultDecimal.UnsetValue;
            // Both efficiencies and RatedUnloadPercent start at 25.
            MainMotorEfficiency = 25;
            AuxPower = DefaultDecimal.UnsetValue;
            FanMotorEfficiency = 25;
            RatedUnloadPower = DefaultDecimal.UnsetValue;
            RatedUnloadPercent = 25;
            RatedFullLoadPressure = DefaultDecimal.UnsetValue;
            BlowDownTime = DefaultDecimal.UnsetValue;
            MechanicalDelay = DefaultDecimal.UnsetValue;
            CycleTimeRequired = DefaultDecimal.UnsetValue;
            StartsPerHour = 4;
            // Part-load defaults rise with capacity: 30, 55 and 80 for the 25, 50 and 75 points.
            PowerAt25Capacity = 30;
            PowerAt50Capacity = 55;
            PowerAt75Capacity = 80;
            LoadedPercent = DefaultDecimal.UnsetValue;
            IsKnownRatedPackage = true;
            DateCreated = DateTime.UtcNow;
        }

        #region Properties

        /// <summary>
        /// The constructor leaves this as Guid.Empty, while Copy assigns Guid.NewGuid().
        /// </summary>
        [Key]
        public Guid Id { get; set; }
        [Required]
        public DateTime DateCreated { get; set; }
        [Required]
        public decimal RatedPackage { get; set; }
        [Required]
        public decimal RatedFullLoadAirendPower { get; set; }
        [Required]
        public decimal MainMotorEfficiency { get; set; }
        [Required]
        public decimal AuxPower { get; set; }
        [Required]
        public decimal FanMotorEfficiency { get; set; }
        [Required]
        public decimal RatedUnloadPower { get; set; }
        [Required]
        public decimal RatedUnloadPercent { get; set; }
        [Required]
        public decimal RatedFullLoadPressure { get; set; }
        [Required]
        public decimal RatedFullLoadCapacity { get; set; }
        [Required]
        public decimal BlowDownTime { get; set; }
        [Required]
        public decimal MechanicalDelay { get; set; }
        /// <summary>
        /// An integer, unlike the other numeric specs, with a default of 4.
        /// </summary>
        [Required]
        public int StartsPerHour { get; set; }
        [Required]
        public decimal CycleTimeRequired { get; set; }
        [Required]
        public decimal PowerAt25Capacity { get; set; }
        [Required]
        public decimal PowerAt50Capacity { get; set; }
        [Required]
        public decimal PowerAt75Capacity { get; set; }
        [Required]
        public decimal LoadedPercent { get; set; }
        /// <summary>
        /// Not marked Required; the constructor sets it to true.
        /// </summary>
        public bool IsKnownRatedPackage { get; set; }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Copies every value property but gives the copy a new Id from Guid.NewGuid() and a
        /// DateCreated of the current UTC time, so the copy can be stored as a separate record.
        /// </summary>
        public CompressorSpecs Copy() {
            return new CompressorSpecs{
                Id = Guid.NewGuid(),
                RatedPackage = RatedPackage,
                RatedFullLoadAirendPower = RatedFullLoadAirendPower,
                MainMotorEfficiency = MainMotorEfficiency,
                AuxPower = AuxPower,
                FanMotorEfficiency = FanMotorEfficiency,
                RatedUnloadPower = RatedUnloadPower,
                RatedUnloadPercent = RatedUnloadPercent,
                RatedFullLoadPressure = RatedFullLoadPressure,
                RatedFullLoadCapacity = RatedFullLoadCapacity,
                BlowDownTime = BlowDownTime,
                MechanicalDelay = MechanicalDelay,
                StartsPerHour = StartsPerHour,
                CycleTimeRequired = CycleTimeRequired,
                PowerAt25Capacity = PowerAt25Capacity,
                PowerAt50Capacity = PowerAt50Capacity,
                PowerAt75Capacity = PowerAt75Capacity,
                LoadedPercent = LoadedPercent,
                IsKnownRatedPackage = IsKnownRatedPackage,
                DateCreated = DateTime.UtcNow
            };
        }

        /// <summary>
        /// Copies every value property from updatedSpecs but leaves Id and DateCreated as they are,
        /// so the record keeps its identity and creation time.
        /// </summary>
        public void SetValues(CompressorSpecs updatedSpecs) {
            RatedPackage = updatedSpecs.RatedPackage;
            RatedFullLoadAirendPower = updatedSpecs.RatedFullLoadAirendPower;
            MainMotorEfficiency = updatedSpecs.MainMotorEfficiency;
            AuxPower = updatedSpecs.AuxPower;
            FanMotorEfficiency = updatedSpecs.FanMotorEfficiency;
            RatedUnloadPower = updatedSpecs.RatedUnloadPower;
            RatedUnloadPercent = updatedSpecs.RatedUnloadPercent;
            RatedFullLoadPressure = updatedSpecs.RatedFullLoadPressure;
            RatedFullLoadCapacity = updatedSpecs.RatedFullLoadCapacity;
            BlowDownTime = updatedSpecs.BlowDownTime;
            MechanicalDelay = updatedSpecs.MechanicalDelay;
            StartsPerHour = updatedSpecs.StartsPerHour;
            CycleTimeRequired = updatedSpecs.CycleTimeRequired;
            PowerAt25Capacity = updatedSpecs.PowerAt25Capacity;
            PowerAt50Capacity = updatedSpecs.PowerAt50Capacity;
            PowerAt75Capacity = updatedSpecs.PowerAt75Capacity;
            LoadedPercent = updatedSpecs.LoadedPercent;
            IsKnownRatedPackage = updatedSpecs.IsKnownRatedPackage;
        }

        #endregion
    }
}
