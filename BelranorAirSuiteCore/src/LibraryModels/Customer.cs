/*
 * Represents a customer owned by a user profile, with required name and address fields, an
 * optional Location and three lazily created collections: linked customers, contacts and projects.
 * LinkedCustomers and Projects carry JsonIgnore, so Newtonsoft.Json serialization skips them while
 * Contacts is still written. OverrideValues copies editable fields from another instance onto this
 * one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.SettingsModels;

namespace Belranor.AirSuite.Core.LibraryModels
{
    public class Customer : BaseEntity
    {
        /// <summary>
        /// Country starts as "United States"; the other required strings stay null until they are
        /// set.
        /// </summary>
        public Customer() {
            Country = "United States";
        }

        #region Properties

        public Guid UserProfileId { get; set; }
        [Required]
        [StringLength(150)]
        public string Name { get; set; }
        [Required]
        [StringLength(150)]
        public string Address { get; set; }
        [Required]
        [StringLength(100)]
        public string City { get; set; }
        /// <summary>
        /// Nullable, so a customer may exist without a location.
        /// </summary>
        public Guid? LocationId { get; set; }
        [Required]
        [StringLength(100)]
        public string Country { get; set; }
        [Required]
        [StringLength(25)]
        public string PostalCode { get; set; }
        [StringLength(150)]
        public string Website { get; set; }
        [StringLength(50)]
        public string PhoneNumber { get; set; }
        public bool BelranorAdded { get; set; }
        public virtual Location Location { get; set; }
        /// <summary>
        /// JsonIgnore keeps this self-referencing collection of Customer out of the JSON output.
        /// </summary>
        [JsonIgnore]
        public virtual ICollection<Customer> LinkedCustomers
        {
            // Each collection getter creates and stores an empty list when its field is null, so
            // callers can add items without a null check.
            get => _linkedCustomers ?? (_linkedCustomers = new List<Customer>());
            set => _linkedCustomers = value;
        }
        public virtual ICollection<Contact> Contacts
        {
            get => _contacts ?? (_contacts = new List<Contact>());
            set => _contacts = value;
        }
        [JsonIgnore]
        public virtual ICollection<Project> Projects
        {
            get => _projects ?? (_projects = new List<Project>());
            set => _projects = value;
        }
        private ICollection<Customer> _linkedCustomers;
        private ICollection<Contact> _contacts;
        private ICollection<Project> _projects;
        [Required]
        public DateTime DateModified { get; set; }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Copies the address, web and phone fields and the Location navigation. LocationId,
        /// UserProfileId, BelranorAdded, DateModified and the collections are not copied.
        /// </summary>
        public void OverrideValues(Customer updatedCustomer) {
            Name = updatedCustomer.Name;
            Address = updatedCustomer.Address;
            City = updatedCustomer.City;
            // Assigns the same Location instance held by updatedCustomer, so both customers
            // reference one object.
            Location = updatedCustomer.Location;
            Country = updatedCustomer.Country;
            PostalCode = updatedCustomer.PostalCode;
            Website = updatedCustomer.Website;
            PhoneNumber = updatedCustomer.PhoneNumber;
        }

        #endregion
    }
}
