/*
 * Returns flow values in the flow unit from the user's settings by choosing among six flow
 * prototypes by UnitId and handing back a Copy. GetFlow(standardValue) fills that copy by
 * converting from the standard flow unit, and the unset sentinel passes through unchanged. The
 * Unit properties pick fixed ids from the unit cache's flow list for callers that need a specific
 * unit.
 */
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.Units.Flow;

namespace Belranor.AirSuite.Service.Services.Units
{
    public class FlowUnitService : IFlowUnitService
    {
        private readonly IUnitCache _unitCache;
        private readonly IUserSettingsCache _userSettingsCache;

        /// <summary>
        /// Selection is by UnitId, so order only matters if two entries share an id, in which case
        /// First takes the earlier one.
        /// </summary>
        private readonly IList<IFlow> _flows = new List<IFlow>
        {
            new FlowAcfm(),
            new FlowScfm(),
            new FlowCubicMetersPerHour(),
            new FlowCubicMetersPerMinute(),
            new FlowLitersPerMinute(),
            new FlowLitersPerSecond()
        };

        public FlowUnitService(IUnitCache unitCache, IUserSettingsCache userSettingsCache)
        {
            _unitCache = unitCache;
            _userSettingsCache = userSettingsCache;
            AvailableUnits = _unitCache.GetFlows();
        }

        public Unit UnitAcfm => AvailableUnits.First(x => x.Id == 3);

        public Unit UnitScfm => AvailableUnits.First(x => x.Id == 4);

        public Unit UnitCubicMetersPerHour => AvailableUnits.First(x => x.Id == 5);

        public Unit UnitCubicMetersPerMinute => AvailableUnits.First(x => x.Id == 6);

        /// <summary>
        /// Liters per minute is id 8 and liters per second id 7, the reverse of declaration order;
        /// each property matches by Id, so declaration order carries no meaning.
        /// </summary>
        public Unit UnitLitersPerMinute => AvailableUnits.First(x => x.Id == 8);

        public Unit UnitLitersPerSecond => AvailableUnits.First(x => x.Id == 7);

        public IEnumerable<Unit> AvailableUnits { get; }

        public IFlow GetFlow()
        {
            return GetFlowByUserSettings();
        }

        public IFlow GetFlow(decimal standardValue)
        {
            var destinationFlow = GetFlowByUserSettings();
            // The sentinel is checked before conversion so it is never run through
            // SetValueFromStandard; an unset input stays unset whether the user picked acfm or
            // liters per second.
            if (standardValue == DefaultDecimal.UnsetValue)
            {
                destinationFlow.Value = DefaultDecimal.UnsetValue;
            }
            else
            {
                destinationFlow.SetValueFromStandard(standardValue);
            }

            return destinationFlow;
        }

        private IFlow GetFlowByUserSettings()
        {
            // Throws if no settings are loaded, because GetUserSettings then returns null, or if
            // the chosen flow unit matches no prototype.
            var unitSettings = _userSettingsCache.GetUserSettings().UserUnitSettings;
            return _flows
                .First(x => x.UnitId == unitSettings.FlowUnit.Id)
                .Copy();
        }
    }
}
