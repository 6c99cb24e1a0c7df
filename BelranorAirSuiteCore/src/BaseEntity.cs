using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Belranor.AirSuite.Core
{
    /// <summary>
    /// Base of the Guid-keyed entities. The database generates the Id when an entity is inserted
    /// with an empty one.
    /// </summary>
    public abstract class BaseEntity
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Guid Id { get; set; }
        [Required]
        public DateTime DateCreated { get; set; }
    }
}
