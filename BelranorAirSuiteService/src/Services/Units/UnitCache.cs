/*
 * Keeps all unit records from the repository in memory, indexed two ways: grouped by unit type for
 * the per-quantity lists, and by id for single lookups. LoadAsync fills both indexes in one pass
 * and must finish before any getter is called, because both fields stay null until then. The unit
 * services read their AvailableUnits from this cache when they are constructed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.Units
{
    public class UnitCache : IUnitCache
    {
        #region Fields

        private readonly IUnitOfWork _unitOfWork;
        private ILookup<int, Unit> _unitsByTypeCache;
        private Dictionary<int, Unit> _unitsByIdCache;

        #endregion

        #region Constructors

        public UnitCache(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        #endregion Constructors

        #region Implementation of IUnitCache

        public async Task<IEnumerable<Unit>> LoadAsync()
        {
            // ToList runs the query once, so both indexes are built from the same items.
            var items = (await _unitOfWork.Units.GetAllAsync()).ToList();
            // An ILookup returns an empty sequence for a type with no units instead of throwing.
            _unitsByTypeCache = items.ToLookup(x => x.UnitTypeId);
            // ToDictionary throws if two records share an id, so ids must be unique.
            _unitsByIdCache = items.ToDictionary(x => x.Id, y => y);

            return items;
        }

        public IEnumerable<Unit> GetDistances()
        {
            return _unitsByTypeCache[(int)LookupEntity.UnitTypeId.Distance];
        }

        public IEnumerable<Unit> GetFlows()
        {
            return _unitsByTypeCache[(int)LookupEntity.UnitTypeId.Flow];
        }

        public IEnumerable<Unit> GetPowers()
        {
            return _unitsByTypeCache[(int)LookupEntity.UnitTypeId.Power];
        }

        public IEnumerable<Unit> GetTemperatures()
        {
            return _unitsByTypeCache[(int)LookupEntity.UnitTypeId.Temperature];
        }

        public IEnumerable<Unit> GetVolumes()
        {
            return _unitsByTypeCache[(int)LookupEntity.UnitTypeId.Volume];
        }

        public IEnumerable<Unit> GetPressures()
        {
            return _unitsByTypeCache[(int)LookupEntity.UnitTypeId.Pressure];
        }

        public Unit GetUnitById(int id)
        {
            // Unlike the type getters, an unknown id throws KeyNotFoundException.
            return _unitsByIdCache[id];
        }

        #endregion Implementation of IUnitCache
    }
}
