/*
 * IUtilityService adds nothing to the entity service for Utility; it names that service as a
 * separate type.
 */
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IUtilityService : IEntityService<Utility>
    {
    }
}
