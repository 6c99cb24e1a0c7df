using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Temperature;

namespace Belranor.AirSuite.Service.Audits.Sites
{
    /// <summary>
    /// Ambient conditions at an audit site. Pressures and temperature are held as unit objects, and
    /// relative humidity is a plain decimal.
    /// </summary>
    public class SiteConditions
    {
        /// <summary>
        ///     City variable.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        ///     Elevation at the site.
        /// </summary>
        public IDistance Elevation { get; set; }

        /// <summary>
        ///     Ambient temperature at the site.
        /// </summary>
        public ITemperature AmbientTemperature { get; set; }

        /// <summary>
        ///     Relative humidity at the site.
        /// </summary>
        public decimal RelativeHumidity { get; set; }

        /// <summary>
        ///     Atmospheric pressure at the site.
        /// </summary>
        public IPressure AmbientAtmosphericPressure { get; set; }

        /// <summary>
        ///     Ambient saturated pressure at the site.
        /// </summary>
        public IPressure AmbientSaturatedVaporPressure { get; set; }
    }
}
