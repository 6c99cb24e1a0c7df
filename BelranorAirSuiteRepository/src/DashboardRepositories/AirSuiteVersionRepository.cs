/*
 * Exposes version records through the generic lookup repository, adding nothing beyond binding it
 * to BelranorDataContext.
 */
using Belranor.AirSuite.Core.DashboardModels;
using Belranor.AirSuite.Repository;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Repository.DashboardRepositories
{
    public class AirSuiteVersionRepository : LookupRepository<AirSuiteVersion>, IAirSuiteVersionRepository
    {
        public AirSuiteVersionRepository(BelranorDataContext context) : base(context)
        {
        }
    }
}
