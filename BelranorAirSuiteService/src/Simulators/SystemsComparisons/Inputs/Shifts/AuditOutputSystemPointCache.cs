/*
 * Keeps the audit system points of each project in memory, keyed by project id. LoadAsync must run
 * for a project before GetCached is asked for it. ClearCache empties every project at once.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Service.AppDataFiles;
using System.Linq;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts
{
    public class AuditOutputSystemPointCache : IAuditOutputSystemPointCache
    {
        private readonly IDictionary<Guid, IList<AuditOutputSystemPoint>> _pointsCache;
        private readonly IAppDataFileService<IList<AuditOutputSystemPoint>> _appSystemDataFileService;

        public AuditOutputSystemPointCache(IAppDataFileService<IList<AuditOutputSystemPoint>> appSystemDataFileService)
        {
            _appSystemDataFileService = appSystemDataFileService;
            _pointsCache = new Dictionary<Guid, IList<AuditOutputSystemPoint>>();
        }

        public async Task LoadAsync(Guid projectId)
        {
            // Removing an existing entry first lets a reload replace it, since Dictionary.Add
            // throws on a duplicate key.
            if (_pointsCache.ContainsKey(projectId))
            {
                _pointsCache.Remove(projectId);
            }

            var file = new AuditSystemPointsDataFile(projectId);
            var auditOutputSystemPoints = _appSystemDataFileService.ReadData(file);
            // Points are stored sorted by ascending SampleNumber, so readers get them in sample
            // order whatever order the file held.
            _pointsCache.Add(projectId, auditOutputSystemPoints.OrderBy(x => x.SampleNumber).ToList());
        }

        public IList<AuditOutputSystemPoint> GetCached(Guid projectId)
        {
            if (!_pointsCache.ContainsKey(projectId))
            {
                // Thrown when the project was never loaded or was cleared since.
                throw new ArgumentException("Unexpected projectId");
            }

            return _pointsCache[projectId];
        }

        public void ClearCache()
        {
            _pointsCache.Clear();
        }
    }
}
