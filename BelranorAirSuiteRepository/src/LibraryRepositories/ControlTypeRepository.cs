/*
 * Reads compressor control types, either all with their linked compressor types, or only those
 * linked to a given compressor type.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.LibraryRepositories
{
    public class ControlTypeRepository : LookupRepository<CompressorControlType>, IControlTypeRepository

    {
        public ControlTypeRepository(BelranorDataContext context) : base(context) { }

        public async Task<IList<CompressorControlType>> GetAll()
        {
            return await Entities
                .Include(c => c.Types)
                .ToListAsync();
        }

        public async Task<IEnumerable<CompressorControlType>> GetControlTypesByCompressorType(CompressorType compressorType)
        {
            // A null compressor type returns every control type unfiltered, without its Types
            // loaded; otherwise matching is by Id, so a detached compressorType instance still
            // works.
            if (compressorType == null)
                return await Entities.ToListAsync();

            return await Entities.Where(
                    c => c.Types.Any(t => t.Id.Equals(compressorType.Id)))
                .ToListAsync();
        }
    }
}
