using System;
using System.ComponentModel.DataAnnotations;

namespace Belranor.AirSuite.Core.LibraryModels
{
    /// <summary>
    /// Base of the Guid-keyed rows that keep no creation date, such as measurements.
    /// </summary>
    public abstract class BaseEntity2
    {
        [Key]
        public Guid Id { get; set; }
    }
}
