/*
 * Lookup entry naming a compressor control type, with three classifying flags and the compressor
 * types it pairs with, mirroring CompressorType.ControlTypes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belranor.AirSuite.Core.LibraryModels
{
    public class CompressorControlType : LookupEntity
    {
        #region Properties

        public string Name { get; set; }

        public bool IsLoadUnloadOrStep { get; set; }

        public bool IsVariableSpeedDrive { get; set; }

        public bool IsOnOff { get; set; }

        public virtual ICollection<CompressorType> Types
        {
            // The first read after construction, or after null is assigned, creates and stores an
            // empty list, so this getter never returns null.
            get => _types ?? (_types = new List<CompressorType>());
            set => _types = value;
        }

        private ICollection<CompressorType> _types;
        #endregion
    }
}
