using Belranor.AirSuite.Core.LookupModels;

namespace Belranor.AirSuite.Repository.Interfaces
{
    /// <summary>
    /// Elevation-pressure lookup table, read through the generic lookup methods.
    /// </summary>
    public interface ILookupElevationPressureRepository : ILookupRepository<LookupElevationPressure>
    {
    }
}
