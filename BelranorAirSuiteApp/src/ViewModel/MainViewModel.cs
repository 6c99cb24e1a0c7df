/*
 * Supports the main window with the startup sign-in check and a shared error dialog. LoadedAsync
 * reads the active user token, resolves it to a profile and gives that profile's email to the
 * authentication helper, returning null when no usable user is found. If reading the token fails,
 * a backup of the database files is copied back before the exception propagates. Error strings
 * sent on the "ErrorMessage" token are shown in the dialog MainWindow supplies on the
 * "SelectErrorDialog" token.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Repository.Data;
using System;
using System.IO;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.App.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        #region Private Members

        private readonly IDialogCoordinator _dialogCoordinator;
        private BaseMetroDialog _errorDialog;
        private string _errorMessage;
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly IUserTokenRepository _userTokenRepository;
        private readonly IUserProfileRepository _userProfileRepository;
        private readonly IUnitOfWork _unitOfWork;

        #endregion
        #region Constructor

        public MainViewModel(IDialogCoordinator dialogInstance, IAuthenticationHelper authenticationHelper,
            IUserTokenRepository userTokenRepository, IUserProfileRepository userProfileRepository, IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
            _authenticationHelper = authenticationHelper;
            _userTokenRepository = userTokenRepository;
            _userProfileRepository = userProfileRepository;
            _dialogCoordinator = dialogInstance;
            InitializeMessenger();
        }
        #endregion
        #region Public Properties

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { Set(ref _errorMessage, value); }
        }

        #endregion
        #region Commmands

        private RelayCommand _closeErrorDialog;

        public RelayCommand CloseErrorDialogCommand
        {
            get
            {
                // Created once and cached, so bindings get the same command; it does nothing until
                // a dialog has been supplied.
                return _closeErrorDialog ?? (_closeErrorDialog = new RelayCommand(async () =>
                        {
                            if (_errorDialog != null)
                            {
                                await _dialogCoordinator.HideMetroDialogAsync(this, _errorDialog);
                            }
                        }));
            }
        }
        #endregion

        public async Task<UserProfile> LoadedAsync()
        {
            UserToken tkn = null;
            try
            {
                tkn = await _unitOfWork.UserTokens.GetActiveTokenAsync();
            }
            catch (Exception)
            {
                // The backup is restored before rethrowing, leaving the caller to handle the
                // failure; MainWindow then shows the login page.
                RestorePreviousDatabase();
                throw;
            }

            // A missing token and a token without an ObjectId both count as signed out.
            if (tkn == null || string.IsNullOrWhiteSpace(tkn.ObjectId))
            {
                return null;
            }

            var profile = await _userProfileRepository.GetByObjectIdAsync(tkn.ObjectId.ToString());
            if (profile == null || string.IsNullOrWhiteSpace(profile.Email))
            {
                return null;
            }

            _authenticationHelper.SetEmail(profile.Email);
            return profile;
        }

        /// <summary>
        /// Copies the backup data and log files from the Backup folder under DataDirectory over the
        /// live files, then deletes the backups, so each backup is restored at most once.
        /// </summary>
        private void RestorePreviousDatabase()
        {
            var filename = "BelranorAirSuite.mdf";
            var logFilename = "BelranorAirSuite_log.ldf";

            var dataDir = AppDomain.CurrentDomain.GetData("DataDirectory").ToString();
            var backupFolder = Path.Combine(dataDir, "Backup");
            // The name carries the running application version, giving pre-<version>.mdf and
            // pre-<version>.ldf, so only a backup named for this version is used.
            var backupFilename = $"pre-{UserActivityService.AirSuiteVersion}";

            var filePath = Path.Combine(dataDir, filename);
            var logFilePath = Path.Combine(dataDir, logFilename);
            var backupFilePath = Path.Combine(backupFolder, backupFilename + ".mdf");
            var backupLogFilePath = Path.Combine(backupFolder, backupFilename + ".ldf");
            // Only the backup data file and the live data file are checked before copying.
            if (File.Exists(backupFilePath) && File.Exists(filePath))
            {
                File.Copy(backupFilePath, filePath, true);
                File.Copy(backupLogFilePath, logFilePath, true);
                File.Delete(backupFilePath);
                File.Delete(backupLogFilePath);
            }
        }

        #region Messenger

        public void InitializeMessenger()
        {
            Messenger.Default.Register<string>(this, "ErrorMessage", message => { DisplayError(message); });
            Messenger.Default.Register<CustomDialog>(this, "SelectErrorDialog", dialog => { _errorDialog = dialog; });
        }

        /// <summary>
        /// Runs as async void, so the messenger call returns before the dialog is shown.
        /// </summary>
        private async void DisplayError(string message)
        {
            ErrorMessage = message;
            try
            {
                if (_errorDialog != null)
                {
                    // When any dialog is already open no new one is shown, though ErrorMessage has
                    // still been updated above.
                    var existingDialog = await _dialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(this);
                    if (existingDialog != null)
                    {
                        return;
                    }

                    await _dialogCoordinator.ShowMetroDialogAsync(this, _errorDialog);
                }
            }
            catch (Exception e)
            {
                // Every exception is caught here; the already-visible case returns early, and any
                // other exception also ends the method without being rethrown.
                if (e.Message == "The provided dialog is already visible in the specified window.")
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Removes both messenger registrations so this instance stops receiving error messages and
        /// dialogs.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            Messenger.Default.Unregister<string>(this, "ErrorMessage");
            Messenger.Default.Unregister<CustomDialog>(this, "SelectErrorDialog");
        }
    }
    #endregion
}
