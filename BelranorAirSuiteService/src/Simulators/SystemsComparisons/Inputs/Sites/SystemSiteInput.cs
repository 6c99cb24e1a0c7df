/*
 * Holds a site's city, elevation, temperature and humidity as read-only values fixed at
 * construction; SystemSiteInputFactory builds it with elevation in feet and temperature in
 * Fahrenheit.
 */
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Temperature;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites
{
    public class SystemSiteInput : ISystemSiteInput
    {
        public SystemSiteInput(string city, IDistance elevation, ITemperature temperature, decimal humidity)
        {
            City = city;
            Elevation = elevation;
            Temperature = temperature;
            Humidity = humidity;
        }

        public string City { get; }
        public IDistance Elevation { get; }
        public ITemperature Temperature { get; }
        public decimal Humidity { get; }
    }
}
