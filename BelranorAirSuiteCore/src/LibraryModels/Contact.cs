/*
 * Holds one contact person for a customer, linked by the required CustomerId. It has name, phone,
 * extension, email and title fields, each with a length limit.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.LibraryModels
{
    public class Contact : BaseEntity, IContact
    {
        #region Properties

        [Required]
        public Guid CustomerId { get; set; }
        [Required]
        [StringLength(150)]
        public string Name { get; set; }
        [Required]
        [StringLength(50)]
        public string PhoneNumber { get; set; }
        [StringLength(25)]
        public string Extension { get; set; }
        [StringLength(100)]
        public string Email { get; set; }
        [StringLength(100)]
        public string Title { get; set; }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Copies the five editable fields from updatedContact; CustomerId and base-class members
        /// stay unchanged, so the contact remains with its customer.
        /// </summary>
        public void OverrideValues(Contact updatedContact) {
            Name = updatedContact.Name;
            PhoneNumber = updatedContact.PhoneNumber;
            Extension = updatedContact.Extension;
            Email = updatedContact.Email;
            Title = updatedContact.Title;
        }

        #endregion
    }
}
