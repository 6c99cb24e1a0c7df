/*
 * Contract for AuditCompressorShift storage: the generic IRepository members plus reads and
 * deletes keyed by project id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.AuditRepositories
{
    public interface IAuditCompressorShiftRepository : IRepository<AuditCompressorShift>
    {
        Task<IList<AuditCompressorShift>> GetAsyncByProjectId(Guid projectId);
        /// <summary>
        /// Takes a project id rather than an entity, unlike the inherited Delete(T).
        /// </summary>
        Task DeleteAsync(Guid projectId);
    }
}
