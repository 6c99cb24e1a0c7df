/*
 * Writes and deletes the system comparison results of a project. SaveAsync hands each system to
 * the system repository, queues its shift summaries for insert, and commits once at the end;
 * DeleteAsync removes a project's output through a stored procedure.
 */
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.SimulatorRepositories
{
    public class SystemComparisonOutputRepository : ISystemComparisonOutputRepository
    {
        private readonly BelranorDataContext _context;
        private readonly ISystemComparisonOutputSystemRepository _systemRepository;
        private readonly ISystemShiftSummaryRepository _systemShiftSummaryRepository;

        public SystemComparisonOutputRepository(BelranorDataContext context,
            ISystemComparisonOutputSystemRepository systemRepository,
            ISystemShiftSummaryRepository systemShiftSummaryRepository)
        {
            _context = context;
            _systemRepository = systemRepository;
            _systemShiftSummaryRepository = systemShiftSummaryRepository;
        }

        public async Task SaveAsync(Guid projectId, IList<SystemComparisonOutputSystem> systems)
        {
            // An empty list skips the loop but the final save still runs; a null list throws
            // before anything is saved.
            foreach (var system in systems)
            {
                await _systemRepository.SaveAsync(system);
                _systemShiftSummaryRepository.InsertRange(system.ShiftSummaries);
            }

            // A single save at the end commits everything this context is tracking after the loop.
            await _context.SaveChangesAsync();
        }

        public async Task DeleteAsync(Guid projectId)
        {
            var projectIdParameter = new SqlParameter("@projectId", projectId);

            await _context.Database.ExecuteSqlCommandAsync(@"exec [dbo].[DeleteSystemComparisonOutput] @projectId", projectIdParameter);
        }
    }
}
