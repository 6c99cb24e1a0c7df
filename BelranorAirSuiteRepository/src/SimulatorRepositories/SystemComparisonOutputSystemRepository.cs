/*
 * Reads the output systems stored for a project.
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
    public class SystemComparisonOutputSystemRepository : BaseRepository<SystemComparisonOutputSystem>, ISystemComparisonOutputSystemRepository
    {
        public SystemComparisonOutputSystemRepository(BelranorDataContext context) : base(context)
        {
        }
        
        /// <summary>
        /// Filters by ProjectId in the database and returns every matching row, or an empty list
        /// when the project has none.
        /// </summary>
        public async Task<IList<SystemComparisonOutputSystem>> GetAsyncByProjectId(Guid projectId) =>
            await Entities.Where(x => x.ProjectId == projectId).ToListAsync();
    }
}
