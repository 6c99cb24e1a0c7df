using Belranor.AirSuite.Core.SettingsModels;

namespace Belranor.AirSuite.Repository.Interfaces
{
    /// <summary>
    /// Unit lookup table, read through the generic lookup methods.
    /// </summary>
    public interface IUnitRepository : ILookupRepository<Unit>
    {
    }
}
