using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Projects;
using Belranor.AirSuite.Service.Services.AuditServices;
using Belranor.AirSuite.Service.Services.Interfaces;
using Effort.Provider;
using Xunit;

namespace Belranor.AirSuite.Tests.Service
{
    /// <summary>
    /// A new audit project as the projects page adds it. The factory gives it the library site
    /// of the customer's city and location, five shift rows and the customer's contacts; the
    /// service stores the new graph (EF, here on Effort's in-memory database) and reads it back.
    /// Effort leaves new Guid keys empty where SQL Server makes them, so this test keeps a database
    /// of its own, where the one project's empty key clashes with no other test's.
    /// </summary>
    public class ProjectCreationTests
    {
        private readonly string _database = Guid.NewGuid().ToString();

        private BelranorDataContext Context() =>
            new BelranorDataContext(new EffortConnection { ConnectionString = "InstanceId=" + _database });

        [Fact]
        public async Task CreateAndSave_StoresTheNewAuditProjectWithTheCustomersSiteAndContacts()
        {
            var customer = new Customer { Name = "Acme", Address = "1 Main St", City = "Springfield", PostalCode = "1", DateModified = DateTime.Now };
            customer.Contacts.Add(new Contact { Name = "Jo", PhoneNumber = "555-0100", Email = "jo@acme.test" });
            var profile = new UserProfile { DateModified = DateTime.Now, Customers = new List<Customer> { customer } };
            using (var context = Context())
            {
                context.Set<UserProfile>().Add(profile);
                context.SaveChanges();
            }

            var site = new Site { City = "Springfield", Location = new Location { Name = "Ohio" }, Elevation = 800m, AverageTemperature = 60m, AverageHumidity = 50m };
            var factory = new ProjectFactory(new ExistingSiteLookupService(Sites.Of(site)));
            await factory.InitializeAsync();

            var project = factory.Create(customer, site.Location);
            project.Name = "Compressor room";
            project.ProjectCustomer = new ProjectCustomer { Name = customer.Name, City = customer.City };
            // SQL Server makes the rows' ids; Effort does not, so the five shift rows get theirs here.
            foreach (var shift in project.AirAudit.ShiftSet.Shifts) shift.Id = Guid.NewGuid();
            Project saved;
            using (var unitOfWork = new UnitOfWork(Context()))
            {
                saved = await new ProjectService(unitOfWork, null).SaveAsync(project);
            }

            Assert.Equal(5, project.AirAudit.ShiftSet.Shifts.Count);
            Assert.Equal("Compressor room", saved.Name);
            Assert.Equal(customer.Id, saved.CustomerId);
            Assert.Equal(800m, saved.AirAudit.Site.Elevation);
            Assert.Equal("Springfield", saved.AirAudit.Site.City);
            using (var context = Context())
            {
                Assert.Equal("Jo", context.Set<ProjectContact>().Single(x => x.ProjectId == saved.Id).Name);
            }
        }

        /// <summary>
        /// The library sites as far as the lookup reads them: ISiteService.GetAll.
        /// </summary>
        private class Sites : RealProxy
        {
            private readonly IEnumerable<Site> _sites;

            private Sites(IEnumerable<Site> sites) : base(typeof(ISiteService)) => _sites = sites;

            public static ISiteService Of(params Site[] sites) => (ISiteService)new Sites(sites).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (call.MethodName != nameof(ISiteService.GetAll)) throw new NotSupportedException(call.MethodName);
                return new ReturnMessage(Task.FromResult(_sites), null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
