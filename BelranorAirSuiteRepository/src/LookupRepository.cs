/*
 * Read-only access to LookupEntity types through BelranorDataContext, either by int key or as a
 * full list; subclasses reuse its Context and Entities.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository
{
    public class LookupRepository<T> : ILookupRepository<T> where T : LookupEntity
    {
        protected readonly DbContext Context;
        protected DbSet<T> Entities;

        public LookupRepository(BelranorDataContext context)
        {
            Context = context;
            Entities = Context.Set<T>();
        }

        /// <summary>
        /// FindAsync returns an instance the context already tracks without querying, otherwise it
        /// loads by key; null if no row matches.
        /// </summary>
        public virtual async Task<T> GetAsync(int id)
        {
            return await Entities.FindAsync(id);
        }

        public virtual async Task<IEnumerable<T>> GetAllAsync()
        {
            return await Entities.ToListAsync();
        }
    }
}
