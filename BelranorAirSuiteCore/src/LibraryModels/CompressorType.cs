/*
 * Lookup entry for a compressor type, with centrifugal and reciprocating flags and the control
 * types it pairs with, mirroring CompressorControlType.Types.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belranor.AirSuite.Core.LibraryModels
{
    public class CompressorType : LookupEntity
    {
        #region Properties

        [Required]
        [StringLength(100)]
        public string Name { get; set; }
        [Required]
        public bool IsCentrifugal { get; set; }
        public bool IsReciprocating { get; set; }

        public virtual ICollection<CompressorControlType> ControlTypes
        {
            // Creates and stores an empty list whenever the field is null on read, so this getter
            // never returns null.
            get => _controlTypes ?? (_controlTypes = new List<CompressorControlType>());
            set =>  _controlTypes = value;
        }
        private ICollection<CompressorControlType> _controlTypes;

        #endregion
    }
}
