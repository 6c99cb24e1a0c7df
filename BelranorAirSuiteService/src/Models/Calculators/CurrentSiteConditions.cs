/*
 * An immutable set of a site's elevation, ambient temperature and humidity, which calculators
 * apply in standard units through SetInputsBySite.
 */
namespace Belranor.AirSuite.Service.Models.Calculators
{
    public class CurrentSiteConditions
    {
        public CurrentSiteConditions(decimal elevation, decimal ambientTemperature, decimal humidity)
        {
            Elevation = elevation;
            AmbientTemperature = ambientTemperature;
            Humidity = humidity;
        }

        public decimal Elevation { get; }
        public decimal AmbientTemperature { get; }
        public decimal Humidity { get; }
    }
}
