/*
 * Converts a stored SystemSite into an ISystemSiteInput by wrapping its raw elevation as feet and
 * its average temperature as Fahrenheit, passing city and humidity through unchanged.
 */
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Temperature;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites
{
    public class SystemSiteInputFactory : ISystemSiteInputFactory
    {
        public ISystemSiteInput GetSite(SystemSite site)
        {
            var elevation = new DistanceFeet(site.Elevation);
            var temperature = new TemperatureFahrenheit(site.AverageTemperature);
            return new SystemSiteInput(site.City, elevation, temperature, site.AverageHumidity);
        }
    }
}
