/*
 * Lookup contract for CompressorType that also declares GetAll returning IList, separate from the
 * inherited GetAllAsync returning IEnumerable.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Interfaces;
using System.Data.Entity;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.LibraryRepositories
{
    public interface ICompressorTypeRepository : ILookupRepository<CompressorType>
    {
        Task<IList<CompressorType>> GetAll();
    }
}
