using System.ComponentModel.DataAnnotations;

namespace Belranor.AirSuite.Core.SettingsModels
{
    /// <summary>
    /// Lookup row of a unit of measure, such as SCFM or PSI, of one unit type.
    /// </summary>
    public class Unit : LookupEntity
    {
        [StringLength(100)]
        public string Name { get; set; }
        public int UnitTypeId { get; set; }
        public virtual UnitType UnitType { get; set; }
    }
}
