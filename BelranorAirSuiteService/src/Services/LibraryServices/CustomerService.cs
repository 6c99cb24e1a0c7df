/*
 * Passes customer reads and writes through to the unit of work's customer repository. Save stamps
 * the owner from the cached user profile and sets timestamps, and a new Id if needed, before
 * handing the entity over. Delete and InsertRange queue their change and then wait on Complete.
 * The other methods return the repository's results unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.LibraryServices
{
    public class CustomerService : ICustomerService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILocationService _locationService;
        private readonly IAuthenticationHelper _authenticationHelper;

        public CustomerService(
            IUnitOfWork unitOfWork,
            ILocationService locationService,
            IAuthenticationHelper authenticationHelper)
        {
            _unitOfWork = unitOfWork;
            _locationService = locationService;
            _authenticationHelper = authenticationHelper;
        }

        /// <summary>
        /// Complete is awaited after the removal is queued, so an exception from Complete faults
        /// the task this method returns.
        /// </summary>
        public async Task Delete(Customer entity)
        {
            _unitOfWork.Customers.Delete(entity);
            await _unitOfWork.Complete();
        }

        public async Task<Customer> Get(object id)
        {
            return await _unitOfWork.Customers.GetAsync(id);
        }

        public async Task<IEnumerable<Customer>> GetCustomersByName(string company)
        {
            return await _unitOfWork.Customers.GetCustomersByName(company);
        }

        public async Task<IEnumerable<Customer>> GetAll()
        {
            return await _unitOfWork.Customers.GetAll();
        }

        /// <summary>
        /// Returns entity.Id after the repository call. For a customer with Guid.Empty, that is the
        /// Guid generated below, and DateCreated and DateModified hold the same UtcNow value.
        /// </summary>
        public async Task<Guid> Save(Customer entity)
        {
            // Requires the cached user profile to be loaded, otherwise this dereference throws.
            entity.UserProfileId = _authenticationHelper.GetCachedUserProfile().Id;

            // New customers get their Id assigned here rather than by the store, and DateModified
            // starts equal to DateCreated.
            if (entity.Id == Guid.Empty)
            {
                entity.DateCreated = DateTime.UtcNow;
                entity.DateModified = entity.DateCreated;
                entity.Id = Guid.NewGuid();
            }
            else
            {
                // For an existing customer only DateModified changes, and DateCreated keeps
                // whatever the caller supplied.
                entity.DateModified = DateTime.UtcNow;
            }

            // SaveAsync is called without Complete here, unlike Delete and InsertRange.
            await _unitOfWork.Customers.SaveAsync(entity);

            return entity.Id;
        }

        /// <summary>
        /// Waits for Complete before returning, so a failure in Complete reaches the caller, as
        /// UtilityService.InsertRange does.
        /// </summary>
        public void InsertRange(IEnumerable<Customer> entityList)
        {
            if (entityList == null)
            {
                // The null check throws before anything is queued on the repository.
                throw new ArgumentNullException(nameof(entityList));
            }

            _unitOfWork.Customers.InsertRange(entityList);
            // Task.Run runs Complete on the thread pool and GetResult blocks this thread until it
            // ends, rethrowing its exception directly rather than wrapped in an
            // AggregateException.
            Task.Run(() => _unitOfWork.Complete()).GetAwaiter().GetResult();
        }

        public async Task Reset()
        {
            await _unitOfWork.Reset();
        }

        public async Task<Customer> LoadLibraryCustomerDetailsAsync(Guid customerId)
        {
            return await _unitOfWork.Customers.GetCustomerWithLibraryDetailsAsync(customerId);
        }

        public async Task<IList<CustomersListItem>> GetCustomerListItemsAsync()
        {
            return await _unitOfWork.Customers.GetCustomerListItemsAsync();
        }

        public async Task<IList<Customer>> GetProjectListAsync()
        {
            return await _unitOfWork.Customers.GetProjectListCustomersAsync();
        }
    }
}
