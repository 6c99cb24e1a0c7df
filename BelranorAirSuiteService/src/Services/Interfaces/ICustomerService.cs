/*
 * Extends the entity service for Customer with a search by company name, a Reset, a load of one
 * customer's library details by id, and list-item and project-list queries.
 */
using Belranor.AirSuite.Core.LibraryModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface ICustomerService : IEntityService<Customer>
    {
        Task<IEnumerable<Customer>> GetCustomersByName(string company);
        Task Reset();

        Task<Customer> LoadLibraryCustomerDetailsAsync(Guid customerId);       
        Task<IList<CustomersListItem>> GetCustomerListItemsAsync();
        Task<IList<Customer>> GetProjectListAsync();
    }
}
