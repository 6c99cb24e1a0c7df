/*
 * Declares loading all manufacturers and saving one with a Guid result, without extending the
 * generic entity service.
 */
using System;
using System.Threading.Tasks;
using System.Data.Entity;
using Belranor.AirSuite.Core.LibraryModels;
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IManufacturerService
    {
        Task<IEnumerable<Manufacturer>> GetAll();

        Task<Guid> Save(Manufacturer entity);
    }
}
