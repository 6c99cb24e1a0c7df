/*
 * Holds a library site as a stored entity; its City, Elevation, AverageTemperature and
 * AverageHumidity, with the inherited Id and DateCreated, are what callers read through ISite.
 */
using System;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.SettingsModels;

namespace Belranor.AirSuite.Core.LibraryModels
{
    /// <summary>
    /// A library site: a city in a location with its elevation and its seasonal and average
    /// temperature and humidity.
    /// </summary>
    public class Site : BaseEntity, ISite
    {
        #region Properties

        public Guid UserProfileId { get; set; }
        public string City { get; set; }
        /// <summary>
        /// Key of the Location row that the Location navigation property loads.
        /// </summary>
        public Guid LocationId { get; set; }
        public string PostalCode { get; set; }
        /// <summary>
        /// In feet, as ISite reads it.
        /// </summary>
        public decimal Elevation { get; set; }
        public decimal SummerAmbientTemperature { get; set; }
        public decimal WinterAmbientTemperature { get; set; }
        /// <summary>
        /// In °F; nothing in this class derives it from the summer and winter values.
        /// </summary>
        public decimal AverageTemperature { get; set; }
        public decimal SummerRelativeHumidity { get; set; }
        public decimal WinterRelativeHumidity { get; set; }
        public decimal AverageHumidity { get; set; }
        public bool BelranorAdded { get; set; }
        public bool Favorite { get; set; }
        public DateTime DateModified { get; set; }
        public virtual Location Location { get; set; }

        #endregion
    }
}
