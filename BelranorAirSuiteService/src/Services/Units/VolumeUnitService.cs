/*
 * Produces volume unit objects in the user's chosen unit (gallons, cubic feet, cubic metres or
 * litres) and exposes the unit record for each. Each request reads the volume unit id from the
 * cached user settings, finds the matching prototype in a private list and returns a copy for the
 * caller to fill. The value-taking overload converts a standard-unit value but keeps the unset
 * sentinel as is. The named unit properties search the AvailableUnits list that was captured from
 * the unit cache at construction.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.Units.Volume;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.Units
{
    public class VolumeUnitService : IVolumeUnitService
    {
        #region Private Fields

        private readonly IUnitCache _unitCache;
        private readonly IUserSettingsCache _userSettingsCache;
        private readonly IList<IVolume> _volumes = new List<IVolume>
        {
            new VolumeGallons(),
            new VolumeCubicFeet(),
            new VolumeCubicMeters(),
            new VolumeLiters()
        };

        #endregion Private Fields

        #region Constructors

        public VolumeUnitService(IUnitCache unitCache, IUserSettingsCache userSettingsCache)
        {
            _unitCache = unitCache;
            _userSettingsCache = userSettingsCache;
            AvailableUnits = _unitCache.GetVolumes();
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Each property searches the list again on every access and throws if the cache holds no
        /// record with that id.
        /// </summary>
        public Unit UnitGallons => AvailableUnits.First(x => x.Id == (int)LookupEntity.VolumeUnitEnum.Gallon);
        public Unit UnitCubicFeet => AvailableUnits.First(x => x.Id == (int)LookupEntity.VolumeUnitEnum.CubicFeet);
        public Unit UnitCubicMeters => AvailableUnits.First(x => x.Id == (int)LookupEntity.VolumeUnitEnum.CubicMeter);
        public Unit UnitLiters => AvailableUnits.First(x => x.Id == (int)LookupEntity.VolumeUnitEnum.Liter);

        #endregion Public Properties

        #region Implementation of IVolumeUnitService

        public IEnumerable<Unit> AvailableUnits { get; }

        public IVolume GetVolume()
        {
            return GetVolumeByUserSettings();
        }

        public IVolume GetVolume(decimal standardValue)
        {
            var volume = GetVolumeByUserSettings();

            // Passing the sentinel through unconverted keeps an unset value recognisable after the
            // call.
            if (standardValue == DefaultDecimal.UnsetValue)
            {
                volume.Value = DefaultDecimal.UnsetValue;
            }
            else
            {
                volume.SetValueFromStandard(standardValue);
            }

            return volume;
        }

        #endregion Implementation of IVolumeUnitService

        #region Private Methods

        private IVolume GetVolumeByUserSettings()
        {
            var unitSettings = _userSettingsCache.GetUserSettings().UserUnitSettings;

            // Copy is needed because the prototypes are shared by every call on this instance.
            return _volumes.First(x => x.UnitId == unitSettings.VolumeUnit.Id).Copy();
        }

        #endregion Private Methods
    }
}
