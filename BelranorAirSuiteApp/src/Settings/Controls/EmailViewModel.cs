/*
 * Holds one email address and notifies bindings whenever it changes.
 */
using GalaSoft.MvvmLight;

namespace Belranor.AirSuite.App.Settings.Controls
{
    public class EmailViewModel : ViewModelBase
    {
        private string _email;

        public string Email
        {
            get => _email;
            set => Set(ref _email, value);
        }
    }
}
