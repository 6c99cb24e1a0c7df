/*
 * Produces distance values in the user's chosen unit. It reads DistanceUnit from the user settings
 * cache, picks the matching feet or meter prototype by UnitId and returns its Copy.
 * GetDistance(standardValue) then fills that copy by converting from the standard unit. Settings
 * must already be loaded with units resolved, since a null settings object or DistanceUnit makes
 * the lookup throw.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.Units.Distance;

namespace Belranor.AirSuite.Service.Services.Units
{
    public class DistanceUnitService : IDistanceUnitService
    {
        private readonly IUnitCache _unitCache;
        private readonly IUserSettingsCache _userSettingsCache;
        /// <summary>
        /// These are prototypes matched by UnitId; callers get the result of Copy, not these list
        /// entries.
        /// </summary>
        private readonly IList<IDistance> _distances = new List<IDistance>
        {
            new DistanceFeet(),
            new DistanceMeter()
        };

        public DistanceUnitService(IUnitCache unitCache, IUserSettingsCache userSettingsCache)
        {
            _unitCache = unitCache;
            _userSettingsCache = userSettingsCache;
            // AvailableUnits is fetched from the unit cache once, here.
            AvailableUnits = _unitCache.GetDistances();
        }

        /// <summary>
        /// Ids 1 and 2 are fixed; First throws if the unit cache has no unit with that id.
        /// </summary>
        public Unit UnitFeet => AvailableUnits.First(x => x.Id == 1);

        public Unit UnitMeters => AvailableUnits.First(x => x.Id == 2);

        public IEnumerable<Unit> AvailableUnits { get; }

        public IDistance GetDistance()
        {
            return GetDistanceByUserSettings();
        }

        public IDistance GetDistance(decimal standardValue)
        {
            var destinationValue = GetDistanceByUserSettings();
            // The unset sentinel is carried over rather than converted, so a missing value still
            // reads as unset in the user's unit.
            if (standardValue == DefaultDecimal.UnsetValue)
            {
                destinationValue.Value = DefaultDecimal.UnsetValue;
            }
            else
            {
                destinationValue.SetValueFromStandard(standardValue);
            }

            return destinationValue;
        }

        private IDistance GetDistanceByUserSettings()
        {
            var unitSettings = _userSettingsCache.GetUserSettings().UserUnitSettings;
            // First throws if the user's distance unit matches neither prototype.
            return _distances
                .First(x => x.UnitId == unitSettings.DistanceUnit.Id)
                .Copy();
        }
    }
}
