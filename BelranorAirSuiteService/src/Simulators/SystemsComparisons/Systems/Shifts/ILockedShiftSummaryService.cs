/*
 * Declares an asynchronous contract that computes the shift summaries for one system within one
 * project, both identified by Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems.Shifts
{
    public interface ILockedShiftSummaryService
    {
        Task<IList<SystemShiftSummary>> CalculateShiftSummariesAsync(Guid projectId, Guid systemId);
    }
}
