/*
 * Declares generic storage for a reference type. Reading, saving and deleting are asynchronous,
 * with save returning a Guid and lookup taking an object id. InsertRange is synchronous.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data.Entity;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IEntityService<T> where T : class
    {
        Task<IEnumerable<T>> GetAll();

        Task<T> Get(object id);

        Task<System.Guid> Save(T entity);

        void InsertRange(IEnumerable<T> entity);

        Task Delete(T entity);
    }
}
