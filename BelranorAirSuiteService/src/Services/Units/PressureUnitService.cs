/*
 * Produces pressure unit objects in the user's chosen unit, and also picks a matching water-column
 * unit for small pressures. The normal path reads the pressure unit id from the cached user
 * settings, finds the prototype among four pressure units, returns a copy and can then fill it
 * from a standard-unit value. The water-column path uses the same setting only to choose between
 * inches of water and centimetres of water. Both value-taking methods pass the unset sentinel
 * through untouched instead of converting it.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.Units
{
    public class PressureUnitService : IPressureUnitService
    {
        #region Private Fields

        private readonly IUnitCache _unitCache;
        private readonly IUserSettingsCache _userSettingsCache;
        private readonly IList<IPressure> _pressures = new List<IPressure>
        {
            new PressurePoundsPerSquareInch(),
            new PressureBar(),
            new PressureKilogramPerSquareMeter(),
            new PressureKilopascal()
        };

        #endregion Private Fields

        #region Constructors

        public PressureUnitService(IUnitCache unitCache, IUserSettingsCache userSettingsCache)
        {
            _unitCache = unitCache;
            _userSettingsCache = userSettingsCache;
            AvailableUnits = _unitCache.GetPressures();
        }

        #endregion Constructors

        #region Implementation of IPressureUnitService

        public IEnumerable<Unit> AvailableUnits { get; }

        public IPressure GetPressure()
        {
           return GetPressureByUserSettings();
        }

        public IPressure GetPressure(decimal standardValue)
        {
            var pressure = GetPressureByUserSettings();

            if (standardValue == DefaultDecimal.UnsetValue)
            {
                pressure.Value = DefaultDecimal.UnsetValue;
            }
            else
            {
                pressure.SetValueFromStandard(standardValue);
            }

            return pressure;
        }

        public IPressure GetWaterPressure()
        {
            var unitSettings = _userSettingsCache.GetUserSettings().UserUnitSettings;
            // The prototype found here is only tested for its type and never returned, so no copy
            // is taken; the call throws if the setting names an id that is not in the list.
            var defaultPressure = _pressures.First(x => x.UnitId == unitSettings.PressureUnit.Id);

            // A user working in pounds per square inch gets inches of water, and any of the other
            // three pressure units yields centimetres of water; the cast gives both branches of
            // the conditional a common type.
            return defaultPressure is PressurePoundsPerSquareInch
                ? new PressureInchesOfWater() as IPressure
                : new PressureCentimetersOfWater();
        }

        public IPressure GetWaterPressure(decimal standardValue)
        {
            // A fresh unit object is built on each call, so setting its value affects only this
            // result.
            var pressure = GetWaterPressure();

            if (standardValue == DefaultDecimal.UnsetValue)
            {
                pressure.Value = DefaultDecimal.UnsetValue;
            }
            else
            {
                pressure.SetValueFromStandard(standardValue);
            }

            return pressure;
        }

        #endregion Implementation of IPressureUnitService

        #region Private Methods

        private IPressure GetPressureByUserSettings()
        {
            var unitSettings = _userSettingsCache.GetUserSettings().UserUnitSettings;

            // Copy keeps callers from writing values into the prototype held in the shared list.
            return _pressures.First(x => x.UnitId == unitSettings.PressureUnit.Id).Copy();
        }

        #endregion Private Methods
    }
}
