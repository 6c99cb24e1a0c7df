using System;

namespace Belranor.AirSuite.Core.LibraryModels
{
    /// <summary>
    /// One row of the project list: a customer with one of its projects, or with no project, in
    /// which case the project columns are null.
    /// </summary>
    public class ProjectListCustomerItem
    {
        public Guid Id { get; set; }
        public Guid UserProfileId { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public Guid? LocationId { get; set; }
        public string LocationName { get; set; }
        public string Country { get; set; }
        public string PostalCode { get; set; }
        public string Website { get; set; }
        public string PhoneNumber { get; set; }
        public bool BelranorAdded { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public Guid? ProjectId { get; set; }
        public string ProjectName { get; set; }
        public DateTime? ProjectDateCreated { get; set; }
        public DateTime? ProjectDateModified { get; set; }
    }
}
