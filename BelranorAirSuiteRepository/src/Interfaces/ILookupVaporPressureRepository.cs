using Belranor.AirSuite.Core.CalculatorModels;

namespace Belranor.AirSuite.Repository.Interfaces
{
    /// <summary>
    /// Vapor-pressure lookup table, read through the generic lookup methods.
    /// </summary>
    public interface ILookupVaporPressureRepository : ILookupRepository<LookupVaporPressure>
    {
    }
}
