/*
 * Declares flow values in the available units, made with no argument or from a decimal standard
 * value, mirroring the distance and power unit services.
 */
using Belranor.AirSuite.Core.Units;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.SettingsModels;
using System.Collections.Generic;
namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IFlowUnitService
    {
        IEnumerable<Unit> AvailableUnits { get; }

        IFlow GetFlow();

        IFlow GetFlow(decimal standardValue);
    }
}
