/*
 * Lists manufacturers and adds new ones through the unit of work, committing each insert
 * immediately.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.LibraryServices
{
    public class ManufacturerService : IManufacturerService
    {
        private readonly IUnitOfWork _unitOfWork;

        public ManufacturerService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task<IEnumerable<Manufacturer>> GetAll()
        {
            return await _unitOfWork.Manufacturers.GetAll();
        }

        public async Task<Guid> Save(Manufacturer entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            // An insert happens only when the entity has no Id yet and no manufacturer already has
            // the same name. Otherwise nothing is written and the entity's own Id is returned,
            // never the Id of the manufacturer found by name.
            Manufacturer exist = await _unitOfWork.Manufacturers.GetByName(entity.Name);
            if (entity.Id == Guid.Empty && exist == null)
            {
                entity.Id = Guid.NewGuid();
                _unitOfWork.Manufacturers.Insert(entity);
                await _unitOfWork.Complete();
            }

            return entity.Id;
        }
    }
}
