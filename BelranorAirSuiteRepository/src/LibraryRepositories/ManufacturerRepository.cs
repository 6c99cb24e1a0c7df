/*
 * Looks up, lists and inserts manufacturers directly on the data context, with no base repository.
 * Reads are asynchronous, while Insert writes synchronously and saves at once.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.LibraryRepositories
{
    public class ManufacturerRepository:IManufacturerRepository
    {
        private readonly BelranorDataContext _context;

        public ManufacturerRepository(BelranorDataContext context)
        {
            _context = context;
        }

        public async Task<Manufacturer> GetByName(string name)
        {
            // A null name is rejected before any query is built.
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            // Returns the first manufacturer whose name matches the given name while ignoring
            // case, or null when none does.
            return await _context.Manufacturers.Where(m => m.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                .FirstOrDefaultAsync();
        }

        public async Task<IEnumerable<Manufacturer>> GetAll()
        {
            return await _context.Manufacturers.ToListAsync();
        }

        public void Insert(Manufacturer entity)
        {
            _context.Manufacturers.Add(entity);
            // SaveChanges runs here, so each Insert commits on its own, together with any other
            // changes pending in the same context.
            _context.SaveChanges();
        }
    }
}
