/*
 * Contract for Utility storage that adds a parameterless list query, a DateTime-threshold query
 * and sync, mirroring those members on ICompressorRepository.
 */
using Belranor.AirSuite.Core.LibraryModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IUtilityRepository : IRepository<Utility>
    {
        Task<IList<Utility>> GetBelranorAddedAsync();

        Task<IList<Utility>> GetAfterDateAsync(DateTime utilityDate);

        Task SyncAsync(Utility utility);
    }
}
