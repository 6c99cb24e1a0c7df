/*
 * MVVM Light view model for the save-as dialog, inheriting property change notification from
 * ViewModelBase and offering an awaitable LoadAsync.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight;

namespace Belranor.AirSuite.App.Simulators.Dialogs
{
    public class SimulatorSaveAsViewModel : ViewModelBase
    {
        public SimulatorSaveAsViewModel()
        {

        }

        public async Task LoadAsync()
        {

        }
    }
}
