/*
 * Produces power unit objects in the user's chosen unit, either horsepower or kilowatts. Each
 * request reads the unit id from the cached user settings, finds the matching prototype in a
 * private list and returns a copy, so callers can set its value without touching the shared
 * prototype. A value arrives either in standard units, which are converted, or already in the
 * current unit, which is stored as given.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.Units
{
    public class PowerUnitService : IPowerUnitService
    {
        #region Private Fields

        private readonly IUserSettingsCache _userSettingsCache;
        /// <summary>
        /// Prototype list of the two supported units; First in GetPowerByUserSettings throws if the
        /// settings name a unit id that is not in this list.
        /// </summary>
        private readonly IList<IPower> _powers = new List<IPower>
        {
            new PowerHp(),
            new PowerKiloWatts()
        };

        #endregion Private Fields

        #region Constructors

        public PowerUnitService(IUnitCache unitCache, IUserSettingsCache userSettingsCache)
        {
            _userSettingsCache = userSettingsCache;
            // Read once at construction; with the shown UnitCache, LoadAsync must already have
            // run, because its lookup is null until then.
            AvailableUnits = unitCache.GetPowers();
        }

        #endregion Constructors

        #region Implementation of IPowerUnitService

        public IEnumerable<Unit> AvailableUnits { get; }

        public IPower GetPower()
        {
            return GetPowerByUserSettings();
        }

        public IPower GetPower(decimal standardValue)
        {
            var power = GetPowerByUserSettings();

            // The unset sentinel is copied straight through rather than converted, so it stays
            // recognisable as unset instead of becoming a scaled number.
            if (standardValue == DefaultDecimal.UnsetValue)
            {
                power.Value = DefaultDecimal.UnsetValue;
            }
            else
            {
                power.SetValueFromStandard(standardValue);
            }

            return power;
        }

        public IPower GetPowerByCurrentUnits(decimal currentUnitsValue)
        {
            var power = GetPowerByUserSettings();

            // No conversion happens here: the value is taken to be in the user's current unit
            // already.
            power.Value = currentUnitsValue;
            return power;
        }
        #endregion Implementation of IPowerUnitService

        #region Private Methods

        private IPower GetPowerByUserSettings()
        {
            var unitSettings = _userSettingsCache.GetUserSettings().UserUnitSettings;

            return _powers.First(x => x.UnitId == unitSettings.PowerUnit.Id).Copy();
        }

        #endregion Private Methods
    }
}
