/*
 * Declares pressure values in the available units plus a separate water pressure pair. GetPressure
 * takes a standard value, while GetWaterPressure takes an input value.
 */
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.Units;
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IPressureUnitService
    {
        IEnumerable<Unit> AvailableUnits { get; }

        IPressure GetPressure();

        IPressure GetPressure(decimal standardValue);

        IPressure GetWaterPressure();

        IPressure GetWaterPressure(decimal inputValue);
    }
}
