using System;
using System.ComponentModel.DataAnnotations;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// A contact of a project, copied from the customer's contacts when the project is created.
    /// </summary>
    public class ProjectContact : BaseEntity
    {
        public ProjectContact()
        {
        }

        /// <summary>
        /// Copies the name, phone number and email; the Id and the project are left unset.
        /// </summary>
        public ProjectContact(Contact contact)
        {
            Name = contact.Name;
            PhoneNumber = contact.PhoneNumber;
            Email = contact.Email;
        }

        public Guid ProjectId { get; set; }
        [Required]
        [StringLength(150)]
        public string Name { get; set; }
        [StringLength(50)]
        public string PhoneNumber { get; set; }
        [StringLength(100)]
        public string Email { get; set; }
    }
}
