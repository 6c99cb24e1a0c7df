/*
 * Builds shift inputs asynchronously from a core shift set, the site input and a project Guid,
 * with the ambient saturated vapor pressure and ambient atmospheric pressure passed in as pressure
 * objects.
 */
#region Usings

using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts
{
    public interface ISystemShiftInputFactory
    {
        Task<IList<ISystemShiftInput>> GetShiftsAsync(SystemShiftSet shiftSet, ISystemSiteInput site, System.Guid projectId, IPressure ambientSaturatedVaporPressure, IPressure ambientAtmosphericPressure);
    }
}
