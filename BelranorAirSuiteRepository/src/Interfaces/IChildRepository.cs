/*
 * Single-member contract: SetValues takes the updated entity first and the existing entity second.
 */
using System.Data.Entity;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IChildRepository<T> where T : class
    {
        void SetValues(T updatedEntity, T existingEntity);
    }
}
