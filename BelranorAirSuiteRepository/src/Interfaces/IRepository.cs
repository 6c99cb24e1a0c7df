/*
 * Generic storage contract that many repositories here extend; ids are typed as object in GetAsync
 * and as Guid in GetAsNoTrackingAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data.Entity;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IRepository<T> where T : class
    {
        Task<IList<T>> GetAll();

        Task<T> GetAsync(object id);

        Task<T> GetAsNoTrackingAsync(Guid id);

        /// <summary>
        /// It is synchronous and returns a Guid, so every implementation must yield a Guid key for
        /// its T.
        /// </summary>
        Guid Insert(T entity);

        void InsertRange(IEnumerable<T> entity);

        Task Update(T entity);

        void Delete(T entity);

        Task SaveAsync(T entity);

        Task UpdateAsync(T entity);

        Task InsertAsync(T entity);
    }
}
