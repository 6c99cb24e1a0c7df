/*
 * Checks that the flow and pressure unit services convert standard values into the units chosen in
 * the user's settings, using small in-file implementations of the settings and unit caches. The
 * settings choose cubic metres per hour and bar, while the unit cache holds no units at all.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.Units;
using Xunit;
using UnitIds = Belranor.AirSuite.Core.Units.Enums.Units;

namespace Belranor.AirSuite.Tests.Service
{
    public class UnitServiceTests
    {
        /// <summary>
        /// A standard value (cfm, psi) comes back in the unit of the user's settings; the unset
        /// marker is passed through unconverted.
        /// </summary>
        [Fact]
        public void StandardValues_ComeBackInTheUsersUnits()
        {
            var settings = new UserSettingsCache(new UserUnitSettings
            {
                FlowUnit = new Unit { Id = (int)UnitIds.CubicMetersPerHour },
                PressureUnit = new Unit { Id = (int)UnitIds.Bar }
            });
            // Both services share one settings object, so they read the same unit choices.
            var flowService = new FlowUnitService(new UnitCache(), settings);
            var pressureService = new PressureUnitService(new UnitCache(), settings);

            // One cfm is about 1.69901 m³/h, so 100 gives 169.901; rounding to three places keeps
            // the check stable.
            Assert.Equal(169.901m, decimal.Round(flowService.GetFlow(100m).Value, 3));
            // One psi is about 0.0689476 bar, so 100 gives 6.89476, which rounds to 6.895.
            Assert.Equal(6.895m, decimal.Round(pressureService.GetPressure(100m).Value, 3));
            // This is compared without rounding, since the marker must come back exactly.
            Assert.Equal(DefaultDecimal.UnsetValue, flowService.GetFlow(DefaultDecimal.UnsetValue).Value);
        }

        private class UserSettingsCache : IUserSettingsCache
        {
            private readonly UserSettings _userSettings;
            /// <summary>
            /// Wraps the given unit settings; the setter and the admin mode change nothing.
            /// </summary>
            public UserSettingsCache(UserUnitSettings unitSettings) => _userSettings = new UserSettings { UserUnitSettings = unitSettings };
            public UserSettings GetUserSettings() => _userSettings;
            public Task LoadAsync() => Task.CompletedTask;
            public void SetUserSettings(UserSettings userSettings) { }
            public void SetAdminMode(bool isAdminModeEnabled) { }
            public bool GetAdminMode() => false;
        }

        /// <summary>
        /// No units are listed, and every id lookup returns null.
        /// </summary>
        private class UnitCache : IUnitCache
        {
            public Task<IEnumerable<Unit>> LoadAsync() => Task.FromResult(Enumerable.Empty<Unit>());
            public IEnumerable<Unit> GetDistances() => Enumerable.Empty<Unit>();
            public IEnumerable<Unit> GetFlows() => Enumerable.Empty<Unit>();
            public IEnumerable<Unit> GetPowers() => Enumerable.Empty<Unit>();
            public IEnumerable<Unit> GetTemperatures() => Enumerable.Empty<Unit>();
            public IEnumerable<Unit> GetVolumes() => Enumerable.Empty<Unit>();
            public IEnumerable<Unit> GetPressures() => Enumerable.Empty<Unit>();
            public Unit GetUnitById(int id) => null;
        }
    }
}
