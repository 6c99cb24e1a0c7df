namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// The project's own copy of its customer's name and address; it shares its key with the
    /// project, so later edits of the library customer do not change the project.
    /// </summary>
    public class ProjectCustomer : ChildEntity
    {
        public string Name { get; set; }
        public string Website { get; set; }
        public string PhoneNumber { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
    }
}
