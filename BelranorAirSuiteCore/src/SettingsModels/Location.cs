using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Core.SettingsModels
{
    /// <summary>
    /// A state or province with its abbreviation, in a region.
    /// </summary>
    public class Location : BaseEntity
    {
        #region Properties

        public string Name { get; set; }
        [StringLength(150)]
        public string Abbreviation { get; set; }
        public int RegionId { get; set; }
        public virtual Region Region { get; set; }
        public virtual ICollection<Customer> Customers { get; set; }
        public virtual ICollection<Utility> Utilities { get; set; }

        #endregion

        /// <summary>
        /// The placeholder at the top of location lists, meaning no location is chosen; its name
        /// "None" is the text that RequiredFieldValidationRule counts as no value.
        /// </summary>
        public static Location CreateDefault()
        {
            return new Location { Name = "None" };
        }
    }
}
