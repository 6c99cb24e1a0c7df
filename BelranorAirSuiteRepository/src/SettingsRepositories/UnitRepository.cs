/*
 * Binds the generic read-only lookup repository to Unit rows from BelranorDataContext and adds
 * nothing of its own.
 */
using System.Data.Entity;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.SettingsRepositories
{
    public class UnitRepository : LookupRepository<Unit>, IUnitRepository
    {
        public UnitRepository(BelranorDataContext context) : base(context)
        {
        }
    }
}
