/*
 * Contract for a simulator view model that has a name, per-property validation and produces a
 * Simulator.
 */
using System.ComponentModel;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.SimulatorModels;

namespace Belranor.AirSuite.App.Simulators.Interfaces
{
    public interface ISimulatorViewModel : IDataErrorInfo, IValidatedViewModel2
    {
        string Name { get; set; }
        Simulator GetSimulator();
    }
}
