using System;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.SimulatorModels.SystemComparisons
{
    /// <summary>
    /// Top Level Entity - Parent to Document
    /// </summary>
    public class SystemSite : ChildEntity, ISite
    {
        public SystemSite()
        {
            // default constructor exists for callers who pass objects around without deserializing them.
        }

        /// <summary>
        /// Id is not copied; only Copy(Guid) sets it.
        /// </summary>
        public SystemSite(ISite site)
        {
            City = site.City;
            Elevation = site.Elevation;
            AverageTemperature = site.AverageTemperature;
            AverageHumidity = site.AverageHumidity;
            DateCreated = site.DateCreated;
        }

        /// <summary>
        /// Required string
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Required value
        /// </summary>
        public decimal Elevation { get; set; }

        /// <summary>
        /// Required value
        /// </summary>
        public decimal AverageTemperature { get; set; }

        /// <summary>
        /// Required value
        /// </summary>
        public decimal AverageHumidity { get; set; }

        public SystemSite Copy()
        {
            return new SystemSite(this);
        }

        /// <summary>
        /// The site's Id is the system Id, which keeps it one-to-one with the system.
        /// </summary>
        public SystemSite Copy(Guid systemId)
        {
            var copiedSite = Copy();
            copiedSite.Id = systemId;
            return copiedSite;
        }
    }
}
