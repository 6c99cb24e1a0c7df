using System.ComponentModel.DataAnnotations;

namespace Belranor.AirSuite.Core.Users
{
    /// <summary>
    /// Lookup row of a role; the Ids are the values of RoleName.
    /// </summary>
    public class Role : LookupEntity
    {
        [StringLength(50)]
        public string Name { get; set; }
        [StringLength(100)]
        public string Description { get; set; }
    }
}
