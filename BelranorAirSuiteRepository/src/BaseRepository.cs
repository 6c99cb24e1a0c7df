/*
 * Generic EF6 repository for BaseEntity types with Guid Ids, holding a context and its DbSet<T>
 * for subclasses to use. Insert, InsertRange, InsertAsync and UpdateAsync save at once, while
 * Delete and Update only change tracked state. SaveAsync picks between InsertAsync and UpdateAsync
 * by whether the Id is empty, and SyncAsync picks by looking the Id up in the store.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository
{
    public class BaseRepository<T> : IRepository<T> where T : BaseEntity
    {
        protected readonly DbContext Context;
        protected DbSet<T> Entities;

        public BaseRepository(BelranorDataContext context)
        {
            Context = context;
            Entities = Context.Set<T>();
        }

        public BaseRepository(ApiDataContext context)
        {
            Context = context;
            Entities = Context.Set<T>();
        }

        /// <summary>
        /// Only marks the entity for removal; the row is deleted at the next SaveChanges on this
        /// context.
        /// </summary>
        public virtual void Delete(T entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            Entities.Remove(entity);
        }

        public virtual async Task<T> GetAsync(object id)
        {
            return await Entities.FindAsync(id);
        }

        /// <summary>
        /// Always queries the store and returns a detached instance, so changes made to it are not
        /// saved; null when no row has the id.
        /// </summary>
        public virtual async Task<T> GetAsNoTrackingAsync(Guid id)
            => await Entities.AsNoTracking().FirstOrDefaultAsync(x => x.Id == id);

        public virtual async Task<IList<T>> GetAll()
        {
            return await Entities.ToListAsync();
        }

        public virtual Guid Insert(T entity)
        {
            if (entity == null) 
                throw new ArgumentNullException("entity");

            Entities.Add(entity);

            Context.SaveChanges();

            return entity.Id;
        }

        public void InsertRange(IEnumerable<T> entities)
        {
            Entities.AddRange(entities);

            Context.SaveChanges();
        }

        /// <summary>
        /// Marks all properties as modified without saving; EF throws if the context already tracks
        /// another instance with the same key.
        /// </summary>
        public virtual async Task Update(T entity)
        {
            if (entity == null) 
                throw new ArgumentNullException("entity");
                                    
            Context.Entry(entity).State = EntityState.Modified;
        }

        /// <summary>
        /// Async method to Save entity, determine if Insert or Update
        /// </summary>
        public virtual async Task SaveAsync(T entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            // An Id of Guid.Empty means not yet stored, so the entity is inserted; any other Id
            // goes to UpdateAsync, which throws if no row has it.
            if (entity.Id == Guid.Empty)
            {
                await InsertAsync(entity);
            }
            else
            {
                await UpdateAsync(entity);
            }
        }

        /// <summary>
        /// Async method to Sync entity, determine if Insert or Update
        /// </summary>
        public virtual async Task SyncAsync(T entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            // Existence is checked in the store, so a new entity with a preset Id is inserted. The
            // lookup also tracks any existing row, so UpdateAsync's Find returns it without
            // querying again.
            var existingEntity = await GetAsync(entity.Id);
            if (existingEntity == null)
            {
                await InsertAsync(entity);
            }
            else
            {
                await UpdateAsync(entity);
            }
        }

        public virtual async Task UpdateAsync(T entity)
        {
            var existingEntity = Entities.Find(entity.Id);
            if (existingEntity == null)
            {
                throw new ArgumentNullException("entity", string.Format("No reference found for primary key of {0}.", entity.Id));
            }

            // SetValues copies the passed entity's scalar values onto the tracked row and marks
            // only the changed ones as modified; navigation properties are not copied.
            Context.Entry(existingEntity).CurrentValues.SetValues(entity);
            await Context.SaveChangesAsync();
        }

        public virtual async Task InsertAsync(T entity)
        {           
            Entities.Add(entity);
            await Context.SaveChangesAsync();
        }
    }
}
