/*
 * Reads the system range performance points stored for a project.
 */
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.SimulatorRepositories
{
    public class SystemRangePerformancePointRepository : BaseRepository<SystemRangePerformancePoint>, ISystemRangePerformancePointRepository
    {
        public SystemRangePerformancePointRepository(BelranorDataContext context) : base(context)
        {
        }

        /// <summary>
        /// Filters by ProjectId in the database and returns every matching point, or an empty list
        /// when none exist.
        /// </summary>
        public async Task<IList<SystemRangePerformancePoint>> GetAsyncByProjectId(Guid projectId) =>
            await Entities.Where(x => x.ProjectId == projectId).ToListAsync();
    }
}
