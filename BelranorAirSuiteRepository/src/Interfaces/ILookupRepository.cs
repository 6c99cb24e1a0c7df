/*
 * Contract with only read members: all rows, or one row by an int id instead of IRepository's
 * object or Guid ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface ILookupRepository<T> where T : class
    {
        Task<IEnumerable<T>> GetAllAsync();

        Task<T> GetAsync(int id);
    }
}
