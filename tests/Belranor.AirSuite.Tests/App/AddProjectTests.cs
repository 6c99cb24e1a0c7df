using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Effort.Provider;
using Xunit;

namespace Belranor.AirSuite.Tests.App
{
    /// <summary>
    /// The Add Project dialog refuses a blank name and the name of another of the customer's
    /// projects (read through the project repository, here on Effort's in-memory database), as a
    /// rename does, so the page's Save does not go through.
    /// </summary>
    public class AddProjectTests
    {
        [Fact]
        public async Task Name_BlankOrOfAnotherProjectOfTheCustomer_IsRefused()
        {
            var connection = "InstanceId=" + Guid.NewGuid();
            var customer = new Customer { Name = "Acme", Address = "1 Main St", City = "Springfield", PostalCode = "1", DateModified = DateTime.Now };
            using (var context = new BelranorDataContext(new EffortConnection { ConnectionString = connection }))
            {
                context.Set<UserProfile>().Add(new UserProfile { DateModified = DateTime.Now, Customers = new List<Customer> { customer } });
                context.Set<Project>().Add(new Project { Name = "Plant A", CustomerId = customer.Id, DateModified = DateTime.Now });
                context.SaveChanges();
            }

            var dialog = new AddProjectViewModel(new UnitOfWork(new BelranorDataContext(new EffortConnection { ConnectionString = connection })).Projects);
            await dialog.LoadExistingProjectNamesAsync(customer.Id);

            dialog.Name = " ";
            Assert.False(dialog.IsValidName);
            dialog.Name = "plant a ";
            Assert.False(dialog.IsValidName);
            dialog.Name = "Plant B";
            Assert.True(dialog.IsValidName);
        }
    }
}
