/*
 * Validated shift contract that produces a SystemShiftSet and accepts a selected simulator system.
 */
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;

namespace Belranor.AirSuite.App.ViewModel.Interfaces
{
    public interface IShiftViewModel : IValidatedViewModel2
    {
        SystemShiftSet GetShiftSet();
        void SetSelected(ISimulatorSystem system);
    }
}
