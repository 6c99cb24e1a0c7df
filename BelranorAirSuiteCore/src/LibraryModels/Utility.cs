/*
 * Library entity for a utility owned by one user through UserProfileId (UserProfile.Utilities).
 * UtilitiesViewModel lists these, selects one and deletes it.
 */
using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.SettingsModels;

namespace Belranor.AirSuite.Core.LibraryModels
{
    /// <summary>
    /// A library utility with its energy and demand rates, its contact details and the locations
    /// it serves.
    /// </summary>
    public class Utility : BaseEntity, IUtility
    {
        #region Properties

        public Guid UserProfileId { get; set; }
        public string Name { get; set; }
        public string City { get; set; }
        /// <summary>
        /// Both rates are decimal, so amounts keep exact base-ten values.
        /// </summary>
        public decimal BaseRate { get; set; }
        public decimal DemandRate { get; set; }
        public string ContactName { get; set; }
        public string ContactEmail { get; set; }
        public string ContactAddress { get; set; }
        public string ContactZip { get; set; }
        public string ContactPhone { get; set; }
        public string ContactWebsite { get; set; }
        public bool BelranorAdded { get; set; }
        public bool Favorite { get; set; }
        public DateTime DateModified { get; set; }
        /// <summary>
        /// Virtual so Entity Framework can load the served locations on first access when lazy
        /// loading is on.
        /// </summary>
        public virtual ICollection<Location> Locations { get; set; }

        #endregion
    }
}
