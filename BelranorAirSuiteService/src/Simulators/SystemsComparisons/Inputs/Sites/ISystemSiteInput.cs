/*
 * Lists the site data that a systems comparison reads: a city name, elevation and temperature as
 * unit objects, and humidity as a plain decimal.
 */
#region Usings

using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Temperature;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites
{
    public interface ISystemSiteInput
    {
        string City { get; }
        IDistance Elevation { get; }
        ITemperature Temperature { get; }
        decimal Humidity { get; }
    }
}
