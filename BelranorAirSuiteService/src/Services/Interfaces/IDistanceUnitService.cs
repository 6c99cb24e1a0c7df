/*
 * Declares distance values in the available units, made either with no argument or from a decimal
 * standard value.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.Units;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IDistanceUnitService
    {
        IEnumerable<Unit> AvailableUnits { get; }

        IDistance GetDistance();

        IDistance GetDistance(decimal standardValue);
    }
}
