using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Backs SaveConfirmationDialog: an administrator confirms saving a compressor into the library
    /// every user receives (Continue) or goes back (Cancel). AdminAddEditCompressorViewModel
    /// handles both events.
    /// </summary>
    public class SaveConfirmationViewModel : ViewModelBase
    {
        private readonly IAuthenticationHelper _authenticationHelper;

        public SaveConfirmationViewModel(IAuthenticationHelper authenticationHelper)
        {
            _authenticationHelper = authenticationHelper;
        }

        public event EventHandler Cancel;
        public event EventHandler Continue;

        public string Message => $"{_authenticationHelper.GetCachedUserProfile()?.Email}: this compressor is saved to the library of every user. Continue?";

        public RelayCommand CancelCommand => new RelayCommand(() => Cancel?.Invoke(this, System.EventArgs.Empty));

        public RelayCommand ContinueCommand => new RelayCommand(() => Continue?.Invoke(this, System.EventArgs.Empty));
    }
}
