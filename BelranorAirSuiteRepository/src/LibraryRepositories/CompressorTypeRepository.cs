/*
 * Reads compressor types, each loaded together with its control types. The remaining lookup
 * behaviour comes from the LookupRepository base, which receives the same context that this class
 * keeps for its own query.
 */
using System.Collections.Generic;

using System.Data.Entity;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.LibraryRepositories
{
    public class CompressorTypeRepository : LookupRepository<CompressorType>, ICompressorTypeRepository
    {
        private readonly BelranorDataContext _context;
        public CompressorTypeRepository(BelranorDataContext context) : base(context)
        {
            _context = context;
        }

        public async Task<IList<CompressorType>> GetAll()
        {
            return await _context.CompressorTypes
                .Include(c=>c.ControlTypes)
                .ToListAsync();
        }



    }
}
