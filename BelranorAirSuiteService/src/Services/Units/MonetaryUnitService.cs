/*
 * Supplies the currency symbol for display: a fixed list of four symbols is built for each
 * instance, and the current symbol is read from the cached user settings on each call.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.Units
{
    public class MonetaryUnitService : IMonetaryUnitService
    {
        #region Fields
        private readonly IUserSettingsCache _userSettingsCache;
        #endregion
        #region Constructors
        public MonetaryUnitService(IUserSettingsCache userSettingsCache)
        {
            AvailableUnits = new List<string>
            {
                "$",
                "€",
                "£",
                "¥"
            };
            _userSettingsCache = userSettingsCache;
        }
        #endregion

        #region Implementation of IMonetaryUnitService
        public IList<string> AvailableUnits { get; }

        public string GetMonetary()
        {
            // The setting is read fresh on every call, so a settings change takes effect without
            // rebuilding the service; a null setting falls back to the dollar sign.
            return _userSettingsCache.GetUserSettings().UserUnitSettings.MonetaryUnit ?? "$";
        }

        #endregion


    }
}
