using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Backs UnsavedChangesDialog: the user stays on the page (Cancel) or leaves it without saving
    /// (Continue). ValidatedViewModel2.ConfirmLeavingPageAsync handles both events.
    /// </summary>
    public class UnsavedChangesViewModel : ViewModelBase
    {
        public event EventHandler Cancel;
        public event EventHandler Continue;

        public RelayCommand CancelCommand => new RelayCommand(() => Cancel?.Invoke(this, System.EventArgs.Empty));

        public RelayCommand ContinueCommand => new RelayCommand(() => Continue?.Invoke(this, System.EventArgs.Empty));
    }
}
