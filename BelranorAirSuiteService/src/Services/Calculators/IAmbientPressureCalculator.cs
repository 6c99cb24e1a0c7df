/*
 * Declares two ambient pressure results as decimals: saturated vapor pressure from temperature and
 * relative humidity, and atmospheric pressure from elevation.
 */
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Temperature;
namespace Belranor.AirSuite.Service.Services.Calculators
{
    public interface IAmbientPressureCalculator
    {
        decimal CalculateAmbientSaturatedVaporPressure(ITemperature ambientTemperature, decimal ambientRelativeHumidity);

        decimal CalculateAmbientAtmosphericPressure(IDistance elevation);
    }
}
