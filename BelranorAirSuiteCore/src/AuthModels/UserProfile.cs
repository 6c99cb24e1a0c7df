/*
 * Entity for a user account. It holds profile and contact fields and two account flags. Its
 * virtual navigation collections cover the projects, customers, sites, utilities and compressors
 * the user owns, and it has a single UserSettings.
 */
using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;

namespace Belranor.AirSuite.Core.AuthModels
{
    /// <summary>
    /// A signed-in user, matched to the sign-in account by ObjectId, with what the user owns.
    /// </summary>
    public class UserProfile : BaseEntity
    {
        #region Properties

        public string ObjectId { get; set; }
        public string Email { get; set; }
        public string CompanyName { get; set; }
        public string DistributorId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Location { get; set; }
        public string PostalCode { get; set; }
        public string PhoneNumber { get; set; }
        public int RegionId { get; set; }
        public bool IsAuthorized { get; set; }
        public bool IsAccountDisabled { get; set; }
        /// <summary>
        /// A plain field; nothing in this class updates it when other properties change.
        /// </summary>
        public DateTime DateModified { get; set; }
        /// <summary>
        /// Project and Utility each carry a UserProfileId pointing back to this row. Being virtual
        /// lets Entity Framework proxies load these collections on first access when lazy loading
        /// is on.
        /// </summary>
        public virtual ICollection<Project> Projects { get; set; }
        public virtual ICollection<Customer> Customers { get; set; }
        public virtual ICollection<Site> Sites { get; set; }
        public virtual ICollection<Utility> Utilities { get; set; }
        public virtual ICollection<Compressor> Compressors { get; set; }
        public virtual UserSettings Settings { get; set; }

        #endregion
    }
}
