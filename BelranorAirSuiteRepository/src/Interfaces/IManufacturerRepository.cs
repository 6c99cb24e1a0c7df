/*
 * Standalone Manufacturer contract with a name lookup, a full listing and a synchronous Insert
 * that, unlike IRepository.Insert, returns no Guid.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IManufacturerRepository
    {
        Task<Manufacturer> GetByName(string name);

        Task<IEnumerable<Manufacturer>> GetAll();

        void Insert(Manufacturer entity);
    }
}
