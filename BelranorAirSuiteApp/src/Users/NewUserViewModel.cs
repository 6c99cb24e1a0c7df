/*
 * Drives new-user registration: SaveAsync takes the profile from the nested UserProfileViewModel,
 * sends it to the client and, once the server returns a user, records the email and stores the
 * profile locally. Recognized failures end in a dialog shown through the dialog coordinator, with
 * this view model as the dialog's DataContext so its CloseDialogCommand can hide it. ActiveDialog
 * is the state shared by ShowDialogAsync and CloseDialogAsync, and IsInProgress brackets the whole
 * save.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.ServiceLocation;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.Settings.Controls;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Users;
using Microsoft.ApplicationInsights;

namespace Belranor.AirSuite.App.Users
{
    /// <summary>
    /// Registers a new user with the server, saves the profile locally and shows dialogs for
    /// failure or missing internet.
    /// </summary>
    public class NewUserViewModel : ValidatedViewModel
    {
        private readonly IAirSuiteClient _client;
        private readonly IUserProfileService _userProfileService;
        private readonly IAuthenticationHelper _authenticationHelper;
        private readonly IDialogCoordinator _dialogCoordinator;

        /// <summary>
        /// Holds a single dialog. Showing a second one replaces the reference, so CloseDialogAsync
        /// then hides only the newer dialog.
        /// </summary>
        private BaseMetroDialog _activeDialog;
        public BaseMetroDialog ActiveDialog
        {
            get
            {
                return _activeDialog;
            }
            set
            {
                Set(ref _activeDialog, value, nameof(ActiveDialog));
            }
        }


        public NewUserViewModel(IAirSuiteClient client, IUserProfileService userProfileService, IAuthenticationHelper authenticationHelper, IDialogCoordinator dialogCoordinator)
        {
            _client = client;
            _userProfileService = userProfileService;
            _authenticationHelper = authenticationHelper;
            _dialogCoordinator = dialogCoordinator;
            // Resolved from the service locator rather than injected. IsValid and SaveAsync both
            // read from this instance, so replacing it through the setter changes what gets
            // validated and saved.
            UserProfileViewModel = ServiceLocator.Current.GetInstance<UserProfileViewModel>();
        }

        public UserProfileViewModel UserProfileViewModel { get; set; }

        private bool _isInProgress;

        public bool IsInProgress
        {
            get
            {
                return _isInProgress;
            }
            set
            {
                Set(ref _isInProgress, value, nameof(IsInProgress));
            }
        }

        /// <summary>
        /// Validity is delegated entirely, and this class adds no checks of its own.
        /// </summary>
        public bool IsValid => UserProfileViewModel.IsValid;

        private RelayCommand _loadedCommand;
        public RelayCommand LoadedCommand => _loadedCommand ?? (_loadedCommand = new RelayCommand(async () =>
        {
            await UserProfileViewModel.GetLocationsAsync(null);
        }));


        /// <summary>
        /// Returns the saved profile, or null after showing a dialog; other errors are tracked and
        /// rethrown.
        /// </summary>
        internal async Task<UserProfile> SaveAsync()
        {
            // Reset in finally, so an exception never leaves Save disabled.
            IsInProgress = true;
            try
            {
                var model = UserProfileViewModel.GetUserProfile();

                // A null result from the client, not an exception, is what marks a rejected
                // registration.
                model = await _client.AddAirSuiteUserAsync(model);
                if (model == null)
                {
                    //Registration is unsuccessful
                    await ShowRegistrationErrorDialogAsync();
                    return null;
                }

                // The email is set before saving locally, and only after the server accepts the
                // user.
                _authenticationHelper.SetEmail(model.Email);
                // If this local save throws, SetEmail has already run, and the exception goes to
                // the catch below.
                await _userProfileService.SaveAsync(model);
                return model;
            }
            catch (Exception ex)
            {
                //Internet is required
                if (ex.InnerException != null 
                    && ex.Message == "An error occurred while sending the request." 
                    && ex.InnerException.Message.StartsWith("The remote name could not be resolved:"))
                {
                    // Reached only when the outer message and the start of the inner exception's
                    // message match the exact text checked. Any other wording falls through to
                    // tracking and rethrow.
                    await ShowInternetRequiredDialogAsync();
                    return null;
                }
                
                // Tracked before rethrowing, so the exception is recorded even if the caller
                // swallows it.
                ServiceLocator.Current.GetInstance<IUserActivityService>().TrackException(ex);
                throw;
            }
            finally
            {
                IsInProgress = false;
            }
        }

        public async Task ShowRegistrationErrorDialogAsync()
        {
            // With this view model as DataContext, the dialog's bindings reach CloseDialogCommand.
            RegistrationErrorDialog dialog = new RegistrationErrorDialog
            {
                DataContext = this
            };
            await ShowDialogAsync(dialog);
        }

        public async Task ShowInternetRequiredDialogAsync()
        {
            InternetRequiredDialog dialog = new InternetRequiredDialog
            {
                DataContext = this
            };
            await ShowDialogAsync(dialog);
        }

        /// <summary>
        /// ActiveDialog is recorded first so CloseDialogAsync knows which dialog to hide.
        /// </summary>
        public async Task ShowDialogAsync(CustomDialog dialog)
        {
            ActiveDialog = dialog;
            await _dialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }
        /// <summary>
        /// A new command is built on each read. Its dialog argument is ignored, and whatever
        /// ActiveDialog holds is hidden instead.
        /// </summary>
        public RelayCommand<BaseMetroDialog> CloseDialogCommand => new RelayCommand<BaseMetroDialog>(async (dialog) => await CloseDialogAsync());
        public async Task CloseDialogAsync()
        {
            // Repeated clicks after the dialog is gone do nothing.
            if (ActiveDialog == null) return;

            await _dialogCoordinator.HideMetroDialogAsync(this, ActiveDialog);
            // Cleared only after the hide finishes, so the guard above turns later closes into
            // no-ops.
            ActiveDialog = null;
        }
    }
}
