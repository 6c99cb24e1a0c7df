/*
 * Reads and writes customers and their contacts and linked customers, mostly through stored
 * procedures rather than through tracked entity changes. SaveAsync and SyncAsync first send the
 * customer's scalar fields as separate SQL parameters. They then send child collections as
 * table-valued parameters built from SqlDataRecord rows, and SaveAsync finishes by committing the
 * context. Read methods either query the Entities set with eager Include chains or map
 * stored-procedure result rows onto flat types. GetProjectListCustomersAsync rebuilds a
 * customer-with-projects graph from a flat joined result by grouping rows on customer Id.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.ApplicationInsights.DataContracts;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;
using Microsoft.SqlServer.Server;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.Repository.LibraryRepositories
{
    public class CustomerRepository : BaseRepository<Customer>, ICustomerRepository
    {
        /// <summary>
        /// Both constructors hand their context type to the base repository, which supplies the
        /// Context and Entities used by every method below.
        /// </summary>
        public CustomerRepository(BelranorDataContext context) : base(context)
        {
        }

        public CustomerRepository(ApiDataContext context) : base(context)
        {
        }

        /// <summary>
        /// Writes the customer through dbo.SyncCustomer and then its contacts through
        /// SyncContactsAsync. Unlike SaveAsync, it passes DateCreated and DateModified from the
        /// object, it does not touch linked customers, and it does not call SaveChanges.
        /// </summary>
        public override async Task SyncAsync(Customer customer)
        {
            var id = new SqlParameter("@id", customer.Id);
            var userProfileId = new SqlParameter("@UserProfileId", customer.UserProfileId);
            var name = new SqlParameter("@Name", customer.Name);
            var address = new SqlParameter("@Address", customer.Address);
            var city = new SqlParameter("@City", customer.City);
            // Optional values are coalesced to Guid.Empty or an empty string so the procedure gets
            // a concrete value for them. Name, Address and City are passed as they are.
            var locationId = new SqlParameter("@LocationId", customer.LocationId ?? Guid.Empty);
            var country = new SqlParameter("@Country", customer.Country ?? string.Empty);
            var postalCode = new SqlParameter("@PostalCode", customer.PostalCode ?? string.Empty);
            var website = new SqlParameter("@Website", customer.Website ?? string.Empty);
            var phoneNumber = new SqlParameter("@PhoneNumber", customer.PhoneNumber ?? string.Empty);
            var belranorAdded = new SqlParameter("@BelranorAdded", customer.BelranorAdded);
            var dateCreated = new SqlParameter("@dateCreated", customer.DateCreated);
            var dateModified = new SqlParameter("@dateModified", customer.DateModified);

            // The exec text binds arguments by position, so the order of the @ names here must
            // match the procedure's parameter order, not just the names.
            await Context.Database.ExecuteSqlCommandAsync(
                "exec dbo.[SyncCustomer] @id, @UserProfileId, @Name,@Address,@City,@LocationId,@Country,@PostalCode,@Website,@PhoneNumber,@BelranorAdded, @dateCreated, @dateModified",
                id, userProfileId, name, address, city, locationId, country, postalCode, website, phoneNumber,
                belranorAdded, dateCreated, dateModified);

            // Runs only after the customer command has completed, as a separate command.
            await SyncContactsAsync(customer.Id, customer.Contacts);
        }

        /// <summary>
        /// Builds one table-valued row per contact and calls SyncContacts with the customer id as a
        /// separate argument. Each row's CustomerId column comes from the contact's own CustomerId,
        /// not from the customerId argument.
        /// </summary>
        private async Task SyncContactsAsync(Guid customerId, ICollection<Contact> contacts)
        {
            // Column order and types define the row layout sent as dbo.ContactType. The ordinal in
            // each Set call below must match this order, so adding or moving a column means
            // changing both places.
            SqlMetaData[] contactSqlMetaData = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("CustomerId ", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("Name ", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("PhoneNumber ", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("Extension ", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("Email ", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("Title ", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("DateCreated ", System.Data.SqlDbType.DateTime2),
            }.ToArray();

            // SqlClient rejects an empty SqlDataRecord enumeration for a structured parameter, so
            // an empty collection is sent as a null value instead of an empty list.
            var records = contacts.Any() ? new List<SqlDataRecord>() : null;
            foreach (var c in contacts)
            {
                var record = new SqlDataRecord(contactSqlMetaData);
                // Ordinals 0 to 7 follow the metadata order. Null strings are written as empty
                // strings, so these columns receive no nulls from this method.
                record.SetGuid(0, c.Id);
                record.SetGuid(1, c.CustomerId);
                record.SetString(2, c.Name ?? string.Empty);
                record.SetString(3, c.PhoneNumber ?? string.Empty);
                record.SetString(4, c.Extension ?? string.Empty);
                record.SetString(5, c.Email ?? string.Empty);
                record.SetString(6, c.Title ?? string.Empty);
                record.SetDateTime(7, c.DateCreated);
                records.Add(record);
            }

            // ParameterName "items" is what the @items placeholder in the command text binds to.
            // TypeName names the server-side table type the rows are sent as.
            var recordList = new SqlParameter
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[ContactType]",
                Value = records
            };

            var parameter2 = new SqlParameter("@customerId", customerId);
            // DoNotEnsureTransaction stops Entity Framework from wrapping this command in its own
            // transaction, unlike the default behaviour used for the customer command in
            // SyncAsync.
            await Context.Database.ExecuteSqlCommandAsync(TransactionalBehavior.DoNotEnsureTransaction,
                "exec SyncContacts @customerId, @items", parameter2,
                recordList);
        }

        /// <summary>
        /// Loads every customer with contacts, linked customers and the full project, audit and
        /// simulator graph in one untracked query, then orders several child collections in memory,
        /// since Include returns them in no defined order.
        /// </summary>
        public override async Task<IList<Customer>> GetAll()
        {
            var response = await Entities
                .Include(c => c.Contacts)
                .Include(c => c.LinkedCustomers)
                .Include(c => c.Projects.Select(p => p.Simulators.Select(x => x.ControlComparison.Controls)))
                .Include(c => c.Projects.Select(p => p.AirAudit.Site))
                .Include(c => c.Projects.Select(p => p.AirAudit.Utility))
                .Include(c => c.Projects.Select(p => p.AirAudit.DataFiles.Select(d => d.Channels)))
                .Include(c => c.Projects.Select(p => p.Simulators.Select(x => x.BasicComparison.Compressors.Select(co => co.CompressorSpecs))))
                .Include(c => c.Projects.Select(p => p.Simulators.Select(x => x.SystemComparison.Systems.Select(s => s.Compressors.Select(co => co.CompressorSpecs)))))
                .Include(c => c.Projects.Select(p => p.AirAudit.Compressors.Select(co => co.CompressorSpecs)))
                .AsNoTracking()
                .ToListAsync();

            // Each sort replaces the collection with a new ordered list. Because the query used
            // AsNoTracking, these assignments affect only the returned objects, not the context.
            foreach (var customer in response)
            {
                foreach (var p in customer.Projects)
                {
                    // Only simulators that have a basic comparison are visited. Their compressors
                    // are ordered by CompressorIndex, so indexes 2, 0, 1 come back as 0, 1, 2.
                    foreach (var s in p.Simulators.Where(x => x.BasicComparison != null))
                    {
                        s.BasicComparison.Compressors = s.BasicComparison.Compressors
                            .OrderBy(x => x.CompressorIndex)
                            .ToList();

                        foreach (var c in s.BasicComparison.Compressors)
                        {
                            // Measurements are not part of the Include chain above, so the check
                            // skips lists that are null or empty and sorts the rest by Index.
                            if (c.Measurements != null && c.Measurements.Any())
                            {
                                c.Measurements = c.Measurements
                                    .OrderBy(x => x.Index)
                                    .ToList();
                            }
                        }
                    }

                    // Controls are ordered by ControlIndex in the same way, and only for
                    // simulators that have a control comparison.
                    foreach (var s in p.Simulators.Where(x => x.ControlComparison != null))
                    {
                        s.ControlComparison.Controls = s.ControlComparison.Controls
                            .OrderBy(x => x.ControlIndex)
                            .ToList();
                    }

                    // A project may have no audit or no data files, so the null check guards the
                    // loop. Channels are then ordered by ChannelNumber.
                    if (p.AirAudit?.DataFiles != null)
                    {
                        foreach (var a in p.AirAudit?.DataFiles)
                        {
                            a.Channels
                                = a.Channels.OrderBy(x => x.ChannelNumber)
                                    .ToList();
                        }
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// The id is cast to Guid, so callers must pass a boxed Guid; any other type fails the
        /// cast. The method returns null when nothing matches, and otherwise a tracked customer
        /// with contacts and linked customers loaded.
        /// </summary>
        public override async Task<Customer> GetAsync(object id)
        {
            return await Entities
                .Where(c => c.Id.Equals((Guid) id))
                .Include(c => c.Contacts)
                .Include(c => c.LinkedCustomers)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Deletes through dbo.DeleteCustomer at once, without waiting for SaveChanges. It then
        /// detaches the entity so the context no longer tracks the removed customer.
        /// </summary>
        public override void Delete(Customer customer)
        {
            var id = new SqlParameter("@id", customer.Id);
            Context.Database.ExecuteSqlCommand("exec dbo.[DeleteCustomer] @id", id);
            Context.Entry(customer).State = EntityState.Detached;
        }

        /// <summary>
        /// SqlQuery maps result columns onto CustomerHeader properties by name. These results are
        /// not entities, so the context does not track them.
        /// </summary>
        public async Task<IList<CustomerHeader>> GetHeadersAsync()
        {
            return await Context.Database.SqlQuery<CustomerHeader>("exec dbo.[GetCustomerHeaders]")
                .ToListAsync();
        }

        /// <summary>
        /// Same query shape as GetAsync but takes a typed Guid, so no cast is involved.
        /// </summary>
        public async Task<Customer> GetCustomerWithLibraryDetailsAsync(Guid customerId)
        {
            return await Entities
                .Where(c => c.Id == customerId)
                .Include(c => c.Contacts)
                .Include(c => c.LinkedCustomers)
                .FirstOrDefaultAsync();
        }

        public async Task<IEnumerable<Customer>> GetCustomersByName(string company)
        {
            // A null or empty company is rejected before any query runs.
            if (string.IsNullOrEmpty(company))
            {
                throw new ArgumentNullException("name");
            }

            return await Entities
                .Where(c => c.Name.Equals(company, StringComparison.OrdinalIgnoreCase))
                .ToListAsync();
        }

        public async Task<IList<CustomersListItem>> GetCustomerListItemsAsync()
        {
            // Rows from dbo.GetCustomerLibraryDetails are mapped by column name onto
            // CustomersListItem and are not tracked.
            var response = await Context.Database.SqlQuery<CustomersListItem>("exec dbo.[GetCustomerLibraryDetails]")
                .ToListAsync();

            return response;
        }

        /// <summary>
        /// The procedure yields one row per customer and project pair, with the customer columns
        /// repeated on each row. For example, two rows for customer A with projects P1 and P2, plus
        /// one row for customer B with a blank project name, produce A with two projects and B with
        /// an empty project list.
        /// </summary>
        public async Task<IList<Customer>> GetProjectListCustomersAsync()
        {
            var response = await Context.Database.SqlQuery<ProjectListCustomerItem>("exec dbo.[GetProjectListDetails]")
                .ToListAsync();

            var dictionary = new Dictionary<Guid, Customer>();

            foreach (var i in response)
            {
                Customer c;

                // A repeated Id reuses the Customer built from its first row, so customer columns
                // on later rows for that Id are ignored.
                if (dictionary.ContainsKey(i.Id))
                {
                    c = dictionary[i.Id];
                }
                else
                {
                    // Location is built only from the row's name and id, with a missing LocationId
                    // becoming Guid.Empty. Projects starts empty so rows can be appended below.
                    c = new Customer
                    {
                        Id = i.Id,
                        UserProfileId = i.UserProfileId,
                        Name = i.Name,
                        Address = i.Address,
                        City = i.City,
                        LocationId = i.LocationId,
                        Location = new Location {Name = i.LocationName, Id = i.LocationId ?? Guid.Empty},
                        Country = i.Country,
                        PostalCode = i.PostalCode,
                        Website = i.Website,
                        PhoneNumber = i.PhoneNumber,
                        BelranorAdded = i.BelranorAdded,
                        DateCreated = i.DateCreated,
                        DateModified = i.DateModified,
                        Projects = new List<Project>()
                    };

                    dictionary.Add(c.Id, c);
                }

                // A blank or whitespace project name marks a customer row that has no project, so
                // nothing is added for it.
                if (!string.IsNullOrWhiteSpace(i.ProjectName))
                {
                    // Takes the later of the two project dates. A project created at T1 and
                    // modified at T2 later than T1 gets T2. If either date is null,
                    // DateTime.MinValue is used.
                    var dateModified = i.ProjectDateModified != null && i.ProjectDateCreated != null
                        ? (i.ProjectDateModified > i.ProjectDateCreated
                            ? i.ProjectDateModified.Value
                            : i.ProjectDateCreated.Value)
                        : DateTime.MinValue;

                    var project = new Project
                    {
                        Id = i.ProjectId ?? Guid.Empty,
                        Name = i.ProjectName,
                        CustomerId = c.Id,
                        DateModified = dateModified,
                        DateCreated = i.ProjectDateCreated ?? DateTime.MinValue
                    };

                    c.Projects.Add(project);
                }
            }

            // The list follows dictionary enumeration and is not explicitly sorted.
            return dictionary.Values.ToList();
        }

        /// <summary>
        /// Writes the customer row, then the linked customers, then the contacts, each as its own
        /// command in that order. It finishes with SaveChangesAsync for any other changes the
        /// context tracks. No dates are sent, unlike SyncAsync.
        /// </summary>
        public override async Task SaveAsync(Customer customer)
        {
            var id = new SqlParameter("@id", customer.Id);
            var userProfileId = new SqlParameter("@UserProfileId", customer.UserProfileId);
            var name = new SqlParameter("@Name", customer.Name);
            var address = new SqlParameter("@Address", customer.Address);
            var city = new SqlParameter("@City", customer.City);
            var locationId = new SqlParameter("@LocationId", customer.LocationId ?? Guid.Empty);
            var country = new SqlParameter("@Country", customer.Country ?? string.Empty);
            var postalCode = new SqlParameter("@PostalCode", customer.PostalCode ?? string.Empty);
            var website = new SqlParameter("@Website", customer.Website ?? string.Empty);
            var phoneNumber = new SqlParameter("@PhoneNumber", customer.PhoneNumber ?? string.Empty);
            var belranorAdded = new SqlParameter("@BelranorAdded", customer.BelranorAdded);

            await Context.Database.ExecuteSqlCommandAsync(
                "exec dbo.[SaveCustomer] @id, @UserProfileId, @Name,@Address,@City,@LocationId,@Country,@PostalCode,@Website,@PhoneNumber,@BelranorAdded",
                id, userProfileId, name, address, city, locationId, country, postalCode, website, phoneNumber,
                belranorAdded);

            await SaveLinkedCustomersAsync(customer.Id, customer.LinkedCustomers);
            await SaveContactsAsync(customer.Id, customer.Contacts);
            await Context.SaveChangesAsync();
        }

        /// <summary>
        /// Uses the same row layout as SyncContactsAsync, but every row's CustomerId is set from
        /// the customerId argument whatever the contact's own value, and SaveContacts receives only
        /// the table of rows.
        /// </summary>
        private async Task SaveContactsAsync(Guid customerId, ICollection<Contact> contacts)
        {
            SqlMetaData[] contactSqlMetaData = new List<SqlMetaData>(1)
            {
                new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("CustomerId ", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("Name ", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("PhoneNumber ", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("Extension ", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("Email ", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("Title ", System.Data.SqlDbType.NVarChar, 1000),
                new SqlMetaData("DateCreated ", System.Data.SqlDbType.DateTime2),
            }.ToArray();

            var records = contacts.Any() ? new List<SqlDataRecord>() : null;
            foreach (var c in contacts)
            {
                var record = new SqlDataRecord(contactSqlMetaData);
                record.SetGuid(0, c.Id);
                record.SetGuid(1, customerId);
                record.SetString(2, c.Name ?? string.Empty);
                record.SetString(3, c.PhoneNumber ?? string.Empty);
                record.SetString(4, c.Extension ?? string.Empty);
                record.SetString(5, c.Email ?? string.Empty);
                record.SetString(6, c.Title ?? string.Empty);
                record.SetDateTime(7, c.DateCreated);
                records.Add(record);
            }

            var recordList = new SqlParameter
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[ContactType]",
                Value = records
            };

            await Context.Database.ExecuteSqlCommandAsync("exec SaveContacts @items", recordList);
        }

        /// <summary>
        /// Sends one row per linked customer, pairing the saved customer's id with the linked
        /// customer's Id, as dbo.LinkedCustomerType. An empty collection is sent as null for the
        /// same reason as with contacts.
        /// </summary>
        private async Task SaveLinkedCustomersAsync(Guid customerId, ICollection<Customer> linkedCustomers)
        {
            SqlMetaData[] contactSqlMetaData = new List<SqlMetaData>(1)
            {
                new SqlMetaData("CustomerId ", System.Data.SqlDbType.UniqueIdentifier),
                new SqlMetaData("LinkedCustomerId", System.Data.SqlDbType.UniqueIdentifier)
            }.ToArray();

            var records = linkedCustomers.Any() ? new List<SqlDataRecord>() : null;
            foreach (var c in linkedCustomers)
            {
                var record = new SqlDataRecord(contactSqlMetaData);
                record.SetGuid(0, customerId);
                record.SetGuid(1, c.Id);
                records.Add(record);
            }

            var recordList = new SqlParameter
            {
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                ParameterName = "items",
                TypeName = "[dbo].[LinkedCustomerType]",
                Value = records
            };

            await Context.Database.ExecuteSqlCommandAsync("exec SaveLinkedCustomers @items", recordList);
        }

        /// <summary>
        /// Collects the linked ids in memory, then loads those customers with their Location.
        /// Entity Framework turns Contains on a local list into an IN list, and an empty list
        /// returns no customers.
        /// </summary>
        public async Task<IEnumerable<Customer>> GetLinkedCustomerDetails(Customer currentCustomer)
        {
            var customerIdList = currentCustomer.LinkedCustomers.Select(c=>c.Id).ToList();

            return await Entities.Where(c => customerIdList.Contains(c.Id)).Include(c=>c.Location).ToListAsync();
        }

        /// <summary>
        /// The threshold is inclusive. Rows with BelranorAdded set are always left out. Results are
        /// untracked.
        /// </summary>
        public async Task<IList<Customer>> GetAfterDateAsync(DateTime thresholdDate)
        {
            return await Entities.AsNoTracking().Where(x => x.DateModified >= thresholdDate && !x.BelranorAdded).ToListAsync();
        }

        /// <summary>
        /// Passes the user profile id and customer id by position to dbo.SaveCustomerPlaceholder,
        /// user profile first.
        /// </summary>
        public async Task AddPlaceholderAsync(Guid userProfileId, Guid customerId)
        {
            var p1 = new SqlParameter("@UserProfileId", userProfileId);
            var p2 = new SqlParameter("@CustomerId", customerId);

            await Context.Database.ExecuteSqlCommandAsync("exec dbo.[SaveCustomerPlaceholder] @UserProfileId, @customerId", p1, p2);
        }
    }
}
