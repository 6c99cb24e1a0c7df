/*
 * Declares asynchronous creation of a simulator, either from a stored Simulator entity or from a
 * type argument alone.
 */
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.SimulatorModels;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Models.Simulators
{
    public interface ISimulatorFactory
    {
        Task<ISimulator> InitializeAsync(Simulator calculator);

        Task<ISimulator> InitializeAsync<T>();
    }
}
