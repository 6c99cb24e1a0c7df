/*
 * Builds per-compressor shift summaries for a system from audit shift data already stored for the
 * project. System shifts and compressor shifts are both read by project, and the system shifts are
 * keyed by shift index. Each compressor shift is then paired with the system shift that has the
 * same index, giving one summary that combines system hours and flow with compressor cost,
 * capacity and run time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Repository.AuditRepositories;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts
{
    public class LockedShiftSummaryService : ILockedShiftSummaryService
    {
        private readonly IAuditCompressorShiftRepository _auditCompressorShiftRepository;
        private readonly IAuditSystemShiftRepository _auditSystemShiftRepository;

        public LockedShiftSummaryService(
            IAuditCompressorShiftRepository auditCompressorShiftRepository,
            IAuditSystemShiftRepository auditSystemShiftRepository)
        {
            _auditCompressorShiftRepository = auditCompressorShiftRepository;
            _auditSystemShiftRepository = auditSystemShiftRepository;
        }
        public async Task<IList<SystemShiftSummary>> CalculateShiftSummariesAsync(
            Guid projectId,
            Guid systemId)
        {
            var systemShifts = await _auditSystemShiftRepository.GetAsyncByProjectId(projectId);
            // ToDictionary throws if two system shifts share an Index, so indexes must be unique
            // within the project.
            var systemShiftsLookup = systemShifts.ToDictionary(x => x.Index, y => y);

            var compressorShifts = await _auditCompressorShiftRepository.GetAsyncByProjectId(projectId);

            var result = new List<SystemShiftSummary>();

            foreach (var compressorShift in compressorShifts)
            {
                // The indexer throws KeyNotFoundException when a compressor shift names a shift
                // index with no system shift, so the whole call fails rather than skipping that
                // compressor.
                var systemShift = systemShiftsLookup[compressorShift.ShiftIndex];

                // systemId is only stamped onto each summary, because the shifts read above are
                // selected by projectId alone.
                var systemShiftSummary = new SystemShiftSummary(
                    projectId,
                    systemId,
                    systemShift.Index,
                    compressorShift.CompressorIndex,
                    compressorShift.ShiftName,
                    systemShift.AnnualHours,
                    compressorShift.Cost,
                    compressorShift.PercentCapacity,
                    systemShift.AverageFlow,
                    compressorShift.PercentRunTime);
                result.Add(systemShiftSummary);
            }

            return result;
        }
    }
}
