/*
 * Loads and saves a project's simulators by Guid asynchronously, where saving returns a simulator
 * list, and the service is disposable.
 */
#region Usings

using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SimulatorModels;

#endregion

namespace Belranor.AirSuite.Service.Simulators
{
    public interface ISimulatorService : System.IDisposable
    {
        Task<IList<Simulator>> GetAsync(System.Guid projectId);
        Task<IList<Simulator>> SaveAsync(System.Guid projectId, IList<Simulator> simulators);
    }
}
