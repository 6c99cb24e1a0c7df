using Belranor.AirSuite.Core.DashboardModels;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.DashboardRepositories
{
    /// <summary>
    /// Program versions with the dates each is in use.
    /// </summary>
    public interface IAirSuiteVersionRepository : ILookupRepository<AirSuiteVersion>
    {
    }
}
