/*
 * Defines a lookup entity for sync entity types with a description.
 */
using System.ComponentModel.DataAnnotations;

namespace Belranor.AirSuite.Core.Sync
{
    public class EntityType : LookupEntity
    {
        public string Description { get; set; }
    }
}
