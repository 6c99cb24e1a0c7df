/*
 * Lookup contract for CompressorControlType, plus a query by CompressorType.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Core.LibraryModels;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IControlTypeRepository : ILookupRepository<CompressorControlType>
    {
        /// <summary>
        /// Distinct from the inherited GetAllAsync: it has a different name and returns IList
        /// rather than IEnumerable.
        /// </summary>
        Task<IList<CompressorControlType>> GetAll();
        Task<IEnumerable<CompressorControlType>> GetControlTypesByCompressorType(CompressorType compressorType);
    }
}
