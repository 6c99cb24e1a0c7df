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
    }
}
