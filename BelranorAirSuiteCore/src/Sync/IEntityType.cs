/*
 * A read-only pairing of an entity type id with its description.
 */
namespace Belranor.AirSuite.Core.Sync
{
    public interface IEntityType
    {
        int EntityTypeId { get; }

        string Description { get; }
    }
}
