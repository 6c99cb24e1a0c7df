/*
 * Declares power values in the available units. GetPower takes no argument or a standard value,
 * whereas GetPowerByCurrentUnits takes a value already expressed in the current units.
 */
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.Units;
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IPowerUnitService
    {
        IEnumerable<Unit> AvailableUnits { get; }

        IPower GetPower();
        IPower GetPower(decimal standardValue);

        IPower GetPowerByCurrentUnits(decimal currentUnitsValue);
    }
}
