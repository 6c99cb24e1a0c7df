/*
 * Contract for Compressor storage that adds sync, a TryGetAsync lookup by Guid, and list queries
 * that take DateTime arguments.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface ICompressorRepository : IRepository<Compressor>
    {
        Task SyncAsync(Compressor compressor);

        /// <summary>
        /// This overload takes no date, while the next one takes an updatedAfter DateTime.
        /// </summary>
        Task<IList<Compressor>> GetBelranorAddedAsync();

        Task<IList<Compressor>> GetBelranorAddedAsync(DateTime updatedAfter);

        Task<Compressor> TryGetAsync(Guid id);

        Task<IList<Compressor>> GetAfterDateAsync(DateTime compressorDate);
    }
}
