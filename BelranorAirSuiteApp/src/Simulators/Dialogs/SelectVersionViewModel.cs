/*
 * MVVM Light view model used as the version dialog's data context, inheriting property change
 * notification from ViewModelBase.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight;

namespace Belranor.AirSuite.App.Simulators.Dialogs
{
    public class SelectVersionViewModel : ViewModelBase
    {
        public SelectVersionViewModel()
        {

        }

        public async Task LoadAsync()
        {

        }
    }
}
