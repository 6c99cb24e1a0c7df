/*
 * Loads vapor pressure rows once and keeps them in a dictionary keyed by whole-number temperature,
 * so later lookups make no store calls. Calls to GetByTemperature before InitializeAsync completes
 * find no entries and return the unset sentinel.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Service.Services.LookupServices
{
    public class LookupVaporPressureService : ILookupVaporPressureService
    {
        private readonly IUnitOfWork _unitOfWork;
        private IDictionary<int, LookupVaporPressure> _vaporPressures = new Dictionary<int, LookupVaporPressure>();

        public LookupVaporPressureService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task InitializeAsync()
        {
            // Reloading is skipped once the cache is populated; an empty result leaves the cache
            // empty, so a later call queries again.
            if (_vaporPressures.Any())
            {
                return;
            }

            var vaporPressures = await GetAllAsync();
            // ToDictionary throws if two stored rows share a temperature.
            _vaporPressures = vaporPressures
                .ToDictionary(x => x.Temperature, y => y);
        }

        public decimal GetByTemperature(int temperature)
        {
            // A temperature absent from the table yields DefaultDecimal.UnsetValue rather than an
            // exception.
            if (!_vaporPressures.ContainsKey(temperature))
            {
                return DefaultDecimal.UnsetValue;
            }

            return _vaporPressures[temperature].Pressure;
        }

        private async Task<IEnumerable<LookupVaporPressure>> GetAllAsync()
        {
            return await _unitOfWork.LookupVaporPressures.GetAllAsync();
        }
    }
}
