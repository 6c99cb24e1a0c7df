/*
 * Turns site data into a SiteConditions value with derived pressures. Both overloads follow the
 * same path. Elevation becomes a distance in feet, which the ambient pressure calculator turns
 * into atmospheric pressure in psi. Temperature becomes Fahrenheit, and the calculator combines it
 * with humidity into a saturated vapor pressure. The first overload takes raw numbers from ISite;
 * the second takes unit values and reads their standard values first.
 */
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Temperature;
using Belranor.AirSuite.Service.Services.Calculators;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;

namespace Belranor.AirSuite.Service.Audits.Sites
{
    public class SiteConditionsFactory : ISiteConditionsFactory
    {
        /// <summary>
        /// The only collaborator; both derived pressures come from it.
        /// </summary>
        private readonly IAmbientPressureCalculator _ambientPressureCalculator;

        public SiteConditionsFactory(IAmbientPressureCalculator ambientPressureCalculator)
        {
            _ambientPressureCalculator = ambientPressureCalculator;
        }

        /// <summary>
        ///     Method to get site conditions.
        /// </summary>
        /// <param name="site">Sites data.</param>
        /// <returns>Site conditions.</returns>
        public SiteConditions GetSiteConditions(ISite site)
        {
            // The raw elevation is wrapped as feet exactly as given, with no unit conversion.
            var siteElevation = new DistanceFeet(site.Elevation);
            var atmosphericPressure = new PressurePoundsPerSquareInch(
                _ambientPressureCalculator.CalculateAmbientAtmosphericPressure(siteElevation));
            // The average temperature is likewise wrapped as Fahrenheit without conversion.
            var ambientTemperature = new TemperatureFahrenheit(site.AverageTemperature);
            // Humidity is passed through unchanged and is also stored as RelativeHumidity below.
            var saturatedVaporPressure = new PressurePoundsPerSquareInch(
                _ambientPressureCalculator.CalculateAmbientSaturatedVaporPressure(
                    ambientTemperature,
                    site.AverageHumidity));

            // Each call builds a new object that holds the unit values created above directly.
            return new SiteConditions
            {
                City = site.City,
                Elevation = siteElevation,
                AmbientTemperature = ambientTemperature,
                RelativeHumidity = site.AverageHumidity,
                AmbientAtmosphericPressure = atmosphericPressure,
                AmbientSaturatedVaporPressure = saturatedVaporPressure,
            };
        }

        /// <summary>
        ///     Method to get site conditions.
        /// </summary>
        /// <param name="site">Site input variables.</param>
        /// <returns>Site conditions.</returns>
        public SiteConditions GetSiteConditions(Simulators.SystemsComparisons.Inputs.Sites.ISystemSiteInput site)
        {
            // The standard value of the input's elevation is wrapped directly as feet, and its
            // temperature below as Fahrenheit, with no further conversion.
            var siteElevation = new DistanceFeet(site.Elevation.GetValueAsStandard());
            var atmosphericPressure = new PressurePoundsPerSquareInch(
                _ambientPressureCalculator.CalculateAmbientAtmosphericPressure(siteElevation));
            var ambientTemperature = new TemperatureFahrenheit(site.Temperature.GetValueAsStandard());
            var saturatedVaporPressure = new PressurePoundsPerSquareInch(
                _ambientPressureCalculator.CalculateAmbientSaturatedVaporPressure(
                    ambientTemperature,
                    site.Humidity));

            // Humidity is stored exactly as read from the input, with no conversion.
            return new SiteConditions
            {
                City = site.City,
                Elevation = siteElevation,
                AmbientTemperature = ambientTemperature,
                RelativeHumidity = site.Humidity,
                AmbientAtmosphericPressure = atmosphericPressure,
                AmbientSaturatedVaporPressure = saturatedVaporPressure,
            };
        }
    }
}
