/*
 * Caches elevation-to-pressure rows from the unit of work in a dictionary keyed by elevation, so
 * lookups after the first load need no database call. GetByElevation returns the unset sentinel
 * for every elevation until InitializeAsync has completed.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.LookupModels;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Service.Services.LookupServices
{
    public class LookupElevationPressureService : ILookupElevationPressureService
    {
        private readonly IUnitOfWork _unitOfWork;
        private IDictionary<int, LookupElevationPressure> _elevationPressures = new Dictionary<int, LookupElevationPressure>();

        public LookupElevationPressureService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task InitializeAsync()
        {
            // Any entry means an earlier load filled the cache, so repeat calls do nothing; an
            // empty table leaves the dictionary empty and the next call queries again.
            if (_elevationPressures.Any())
            {
                return;
            }

            var elevationPressures = await GetAllAsync();
            // ToDictionary throws if two rows share an elevation.
            _elevationPressures = elevationPressures
                .ToDictionary(x => x.Elevation, y => y);
        }

        public decimal GetByElevation(int elevation)
        {
            // Elevations are matched exactly as integers, with no interpolation; a missing key
            // returns DefaultDecimal.UnsetValue instead of throwing.
            if (!_elevationPressures.ContainsKey(elevation))
            {
                return DefaultDecimal.UnsetValue;
            }

            return _elevationPressures[elevation].Pressure;
        }

        private async Task<IEnumerable<LookupElevationPressure>> GetAllAsync()
        {
            return await _unitOfWork.LookupElevationPressures.GetAllAsync();
        }
    }
}
