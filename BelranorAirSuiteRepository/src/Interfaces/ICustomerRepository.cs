/*
 * Contract for Customer storage that adds sync, name and date queries, placeholder creation, and
 * projections to CustomerHeader, CustomersListItem and filtered Customer lists.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface ICustomerRepository : IRepository<Customer>
    {
        Task SyncAsync(Customer customer);

        Task<IEnumerable<Customer>> GetCustomersByName(string company);

        /// <summary>
        /// Starts from a whole Customer object instead of an id.
        /// </summary>
        Task<IEnumerable<Customer>> GetLinkedCustomerDetails(Customer currentCustomer);

        Task<IList<Customer>> GetAfterDateAsync(DateTime latestServerDate);

        /// <summary>
        /// Takes both a user-profile id and a customer id, and returns no value.
        /// </summary>
        Task AddPlaceholderAsync(Guid userProfileId, Guid customerId);

        Task<IList<CustomerHeader>> GetHeadersAsync();

        Task<Customer> GetCustomerWithLibraryDetailsAsync(Guid customerId);

        Task<IList<CustomersListItem>> GetCustomerListItemsAsync();

        Task<IList<Customer>> GetProjectListCustomersAsync();
    }
}
