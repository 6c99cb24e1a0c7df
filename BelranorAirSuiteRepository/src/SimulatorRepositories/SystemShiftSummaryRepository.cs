/*
 * Reads the system shift summaries stored for a project.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.SimulatorRepositories
{
    public class SystemShiftSummaryRepository : BaseRepository<SystemShiftSummary>, ISystemShiftSummaryRepository
    {
        public SystemShiftSummaryRepository(BelranorDataContext context) : base(context)
        {
        }

        /// <summary>
        /// Filters by ProjectId in the database; a project with no summaries yields an empty list.
        /// </summary>
        public async Task<IList<SystemShiftSummary>> GetAsyncByProjectId(Guid projectId) =>
            await Entities.Where(x => x.ProjectId == projectId).ToListAsync();
    }
}
