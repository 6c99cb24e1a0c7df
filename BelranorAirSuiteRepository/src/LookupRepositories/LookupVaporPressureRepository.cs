/*
 * Binds the generic read-only lookup repository to LookupVaporPressure rows from
 * BelranorDataContext and adds nothing of its own; GetAsync and GetAllAsync come from
 * LookupRepository.
 */
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.LookupRepositories
{
    public class LookupVaporPressureRepository : LookupRepository<LookupVaporPressure>, ILookupVaporPressureRepository
    {
        public LookupVaporPressureRepository(BelranorDataContext context) : base(context)
        {
        }
    }
}
