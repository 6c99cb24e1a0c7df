/*
 * Holds one compressor library record for a user profile: manufacturer, model, type and control
 * strings, curve-selection flags, nominal horsepower and stage count. It also has a single
 * CompressorSpecs and a collection of CompressorMeasurement rows. The data-annotation attributes
 * declare the required fields and the string length limits. The constructor seeds defaults so a
 * new record has usable values before any are entered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;

namespace Belranor.AirSuite.Core.LibraryModels
{
    public class Compressor : BaseEntity, ICompressor
    {
        /// <summary>
        /// Starts a new compressor with NominalHp at the DefaultDecimal.UnsetValue marker, an empty
        /// measurement list, a specs object with its own defaults, the generic curve selected and
        /// one stage.
        /// </summary>
        public Compressor() {
            NominalHp = DefaultDecimal.UnsetValue;
            Measurements = new List<CompressorMeasurement>();
            CompressorSpecs = new CompressorSpecs();
            UseGenericCurve = true;
            HasCagiCurve = false;
            Stages = 1;
        }

        #region Properties

        [Required]
        public Guid UserProfileId { get; set; }
        public int Index { get; set; }
        [Required]
        [StringLength(150)]
        public string Manufacturer { get; set; }
        [Required]
        [StringLength(150)]
        public string ModelNumber { get; set; }
        [Required]
        [StringLength(150)]
        public string Type { get; set; }
        [StringLength(150)]
        public string ControlType { get; set; }
        public string CoolingType { get; set; }
        public bool HasCagiCurve { get; set; }
        public bool HasCustomCurve { get; set; }
        public bool UseCagiCurve { get; set; }
        public bool UseGenericCurve { get; set; }
        public bool UseCustomCurve { get; set; }
        public decimal NominalHp { get; set; }
        [Required]
        public bool BelranorAdded { get; set; }
        [Required]
        public bool HasCagiDataSheet { get; set; }
        [Required]
        public bool PowerMeasurementIncludesHp { get; set; }
        [Required]
        public int Stages { get; set; }

        /// <summary>
        /// Required with AllowEmptyStrings, so an empty name passes the Required check; the
        /// initializer makes it empty rather than null.
        /// </summary>
        [StringLength(100)]
        [Required(AllowEmptyStrings = true)]
        public string Name { get; set; } = string.Empty;

        public virtual CompressorSpecs CompressorSpecs { get; set; }
        public virtual ICollection<CompressorMeasurement> Measurements { get; set; }

        [Required]
        public DateTime DateModified { get; set; }
        #endregion
    }
}
