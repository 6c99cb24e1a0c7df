/*
 * Produces temperature unit objects in the user's chosen scale, Fahrenheit or Celsius. Each call
 * looks up the temperature unit id in the cached user settings, matches it against two prototypes
 * and returns a copy that the caller may fill. The value-taking overload converts a standard-unit
 * value into that scale. The unset sentinel is the exception: it is stored as is, so it is not
 * shifted into an ordinary-looking temperature.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.Units.Temperature;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.Units
{
    public class TemperatureUnitService : ITemperatureUnitService
    {
        #region Private Fields

        private readonly IUnitCache _unitCache;
        private readonly IUserSettingsCache _userSettingsCache;
        private readonly IList<ITemperature> _temperatures = new List<ITemperature>
        {
            new TemperatureFahrenheit(),
            new TemperatureCelsius()
        };

        #endregion Private Fields

        #region Constructors

        public TemperatureUnitService(IUnitCache unitCache, IUserSettingsCache userSettingsCache)
        {
            _unitCache = unitCache;
            _userSettingsCache = userSettingsCache;
            // Read once at construction; with the shown UnitCache, LoadAsync must already have
            // filled its lookup, or this call fails.
            AvailableUnits = _unitCache.GetTemperatures();
        }

        #endregion Constructors

        #region Implementation of ITemperatureUnitService

        public IEnumerable<Unit> AvailableUnits { get; }

        public ITemperature GetTemperature()
        {
            return GetTemperatureByUserSettings();
        }

        public ITemperature GetTemperature(decimal standardValue)
        {
            var temperature = GetTemperatureByUserSettings();
            if (standardValue == DefaultDecimal.UnsetValue)
            {
                temperature.Value = DefaultDecimal.UnsetValue;
            }
            else
            {
                temperature.SetValueFromStandard(standardValue);
            }

            return temperature;
        }


        #endregion Implementation of ITemperatureUnitService

        #region Private Methods

        private ITemperature GetTemperatureByUserSettings()
        {
            var unitSettings = _userSettingsCache.GetUserSettings().UserUnitSettings;

            // First throws when the setting holds an id that neither prototype carries; Copy
            // leaves the list's instances unchanged between calls.
            return _temperatures.First(x => x.UnitId == unitSettings.TemperatureUnit.Id).Copy();
        }

        #endregion Private Methods
    }
}
