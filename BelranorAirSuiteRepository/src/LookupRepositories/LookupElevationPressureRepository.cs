/*
 * Binds the generic read-only lookup repository to LookupElevationPressure rows from
 * BelranorDataContext and adds nothing of its own; GetAsync and GetAllAsync come from
 * LookupRepository.
 */
using Belranor.AirSuite.Core.LookupModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.LookupRepositories
{
    public class LookupElevationPressureRepository : LookupRepository<LookupElevationPressure>, ILookupElevationPressureRepository
    {
        public LookupElevationPressureRepository(BelranorDataContext context) : base(context)
        {
        }
    }
}
