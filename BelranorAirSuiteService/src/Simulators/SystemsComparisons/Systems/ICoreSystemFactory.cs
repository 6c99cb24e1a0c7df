/*
 * Declares an asynchronous contract that produces a SimulatorSystem for a given integer index.
 */
using System.Threading.Tasks;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
    public interface ICoreSystemFactory
    {
        Task<SimulatorSystem> GetManualSystemAsync(int index);
    }
}
