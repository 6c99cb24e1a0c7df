/*
 * Contract for AirAudit persistence built on IChildRepository, which supplies only SetValues;
 * every read, save, sync and date query is declared here.
 */
using Belranor.AirSuite.Core.AuditModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IAirAuditRepository : IChildRepository<AirAudit>
    {
        Task<AirAudit> GetAsync(object id);

        Task SaveAsync(AirAudit updated);

        Task SyncAsync(AirAudit audit);

        Task<IList<AirAudit>> GetAfterDateAsync(DateTime thresholdDate);

        Task SaveDataFilesAsync(AirAudit projectAirAudit);
        /// <summary>
        /// Takes the project id and the compressor list directly rather than an AirAudit instance.
        /// </summary>
        Task SaveCompressorsAsync(Guid projectId, IList<AuditCompressor> compressors);
    }
}
