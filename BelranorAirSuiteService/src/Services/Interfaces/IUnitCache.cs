/*
 * Declares an async load that returns Unit records, plus synchronous getters for the distance,
 * flow, power, temperature, volume and pressure subsets and a lookup of one Unit by integer id.
 */
#region Usings

using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SettingsModels;

#endregion

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IUnitCache
    {
        Task<IEnumerable<Unit>> LoadAsync();
        IEnumerable<Unit> GetDistances();
        IEnumerable<Unit> GetFlows();
        IEnumerable<Unit> GetPowers();
        IEnumerable<Unit> GetTemperatures();
        IEnumerable<Unit> GetVolumes();
        IEnumerable<Unit> GetPressures();
        Unit GetUnitById(int id);
    }
}
