/*
 * Holds a context and its DbSet<T> for ChildEntity types, and offers one operation: copying an
 * updated instance's values onto an existing tracked one.
 */
using System.Data.Entity;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository
{
    public class ChildRepository<T> : IChildRepository<T> where T : ChildEntity
    {
        protected readonly DbContext Context;
        protected DbSet<T> Entities;

        public ChildRepository(BelranorDataContext context)
        {
            Context = context;
            Entities = Context.Set<T>();
        }

        public ChildRepository(ApiDataContext context)
        {
            Context = context;
            Entities = Context.Set<T>();
        }

        /// <summary>
        /// Copies scalar values only and does not save; the change is written at the context's next
        /// SaveChanges.
        /// </summary>
        public virtual void SetValues(T updatedEntity, T existingEntity)
        {
            Context.Entry(existingEntity).CurrentValues.SetValues(updatedEntity);
        }
    }
}
