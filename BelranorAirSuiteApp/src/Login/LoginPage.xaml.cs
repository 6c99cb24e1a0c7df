/*
 * The sign-in page. The constructor wires up the view model and records a page view; if setup
 * throws, the error is sent to Application Insights and the user activity service rather than
 * failing page construction. The login handler awaits LogInAsync and routes on the response:
 * cancelled stays put, not found goes to NewUserPage, error shows a message, authorized records a
 * launch activity and opens the main dashboard, anything else logs a NotAuthorized event and opens
 * NotAuthorizedPage. Both handlers use AuthenticationInProgress to ignore clicks while a sign-in
 * is running, and reset it in finally. Known cancellation and offline exceptions are swallowed or
 * turned into messages.
 */
using GalaSoft.MvvmLight.Ioc;
using Microsoft.ApplicationInsights;
using Microsoft.Identity.Client;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.Dashboards;
using Belranor.AirSuite.App.Users;
using Belranor.AirSuite.Service.Users;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Belranor.AirSuite.App.Login
{
	public partial class LoginPage : AirSuitePage
	{
        private readonly LoginViewModel _vm;
        private static TelemetryClient _telemetry;
        /// <summary>
        /// One TelemetryClient is created on first access and shared by every LoginPage instance.
        /// </summary>
        private static TelemetryClient Telemetry => _telemetry ?? (_telemetry = new TelemetryClient());

        public LoginPage()
		{
			try
			{
				InitializeComponent();
				// If the XAML did not supply a DataContext, the view model is resolved from the
				// service locator and assigned.
				if (DataContext == null) { DataContext = ServiceLocator.Current.GetInstance<LoginViewModel>(); }
				// The fallback only applies when the locator returned null on the line above.
				_vm = (LoginViewModel)DataContext ?? ServiceLocator.Current.GetInstance<LoginViewModel>();
				var userActivityService = ServiceLocator.Current.GetInstance<IUserActivityService>();
				userActivityService.TrackPageView(GetType().Name);
			}
			catch (Exception ex)
			{
				Telemetry.TrackException(ex);
				var userActivityService = ServiceLocator.Current.GetInstance<IUserActivityService>();
				userActivityService.TrackException(ex);
			}
		}

		private async void BtnLogin_Click(object sender, RoutedEventArgs e)
		{
			var viewModel = (LoginViewModel)DataContext ?? throw new Exception("LoginViewModel is null.");
            // The flag is set before the first await, so a second click on the UI thread during
            // sign-in returns here immediately.
            if (viewModel.AuthenticationInProgress) { return; }

            try
            {
                viewModel.AuthenticationInProgress = true;
                var loginResponse = await viewModel.LogInAsync();
                // A cancelled sign-in leaves the user on the page with no message.
                if (loginResponse.IsCancelled) { return; }
                if (loginResponse.IsNotFound) { NavigationService?.Navigate(new NewUserPage()); return; }
                if (loginResponse.IsError)
                {
                    _vm.SetAuthenticationMessage("Unable to sign in at this time. Please try again, and contact support if the problem persists.");
                    return;
                }
                if (loginResponse.UserProfile.IsAuthorized)
                {
                    var userActivityService = ServiceLocator.Current.GetInstance<IUserActivityService>();
                    await userActivityService.AddEventAsync(new Core.AuthModels.UserActivities.LaunchUserActivity());
                    NavigationService?.Navigate(new MainDashboardPage());
                    return;
                }
                // Reached only for a profile that is not authorized; the properties identify the
                // user in the telemetry event.
                var properties = new Dictionary<string, string>();
                if (loginResponse.UserProfile != null)
                {
                    properties.Add("Email", loginResponse.UserProfile.Email);
                    properties.Add("ObjectId", loginResponse.UserProfile.ObjectId);
                    properties.Add("AirSuiteVersion", UserActivityService.AirSuiteVersion);
                }
                Telemetry.TrackEvent("NotAuthorized", properties);
                NavigationService?.Navigate(new NotAuthorizedPage());
            }
            catch (MsalClientException ex)
            {
                // A rethrow from this clause is not caught by the generic handler below, so other
                // MSAL client errors skip its message checks and activity tracking.
                if (ex.Message.Contains("User canceled authentication")) { return; }
                throw;
            }
            catch (Exception ex)
            {
                // The browser dialog failing to complete is recognised by message text and treated
                // like a cancellation.
                if (ex.Message.Contains("The browser based authentication dialog failed to complete.") ||
                    ex.Message.Contains("The browser based authentication dialog failed to complete for an unknown reason."))
                {
                    return;
                }
                // A failure to resolve the sign-in host is treated as being offline and shown as a
                // message instead of an error.
                if (ex.Message == "An error occurred while sending the request." &&
                    ex.InnerException != null &&
                    ex.InnerException.Message == "The remote name could not be resolved: 'login.microsoftonline.com'")
                {
                    _vm.SetAuthenticationMessage("An internet connection is required to sign in.");
                    return;
                }
                // Unrecognised errors are recorded and rethrown; from an async void handler they
                // surface on the dispatcher.
                var userActivityService = ServiceLocator.Current.GetInstance<IUserActivityService>();
                userActivityService.TrackException(ex);
                throw;
            }
            finally
            {
                // Runs on every path, including early returns and rethrows, so the buttons work
                // again afterwards.
                viewModel.AuthenticationInProgress = false;
            }
        }

		private async void BtnSignUp_Click(object sender, RoutedEventArgs e)
		{
            var viewModel = (LoginViewModel)DataContext;
            if (viewModel.AuthenticationInProgress) { return; }

            try
            {
                viewModel.AuthenticationInProgress = true;
                var result = await viewModel.SignUpAsync();
                if (result) { NavigationService.Navigate(new NewUserPage()); return; }
                viewModel.UpdateLoginMessage("Could not login with the supplied credentials. Please try again.");
            }
            catch (MsalServiceException ex)
            {
                if (ex.Message == "User canceled authentication") { return; }
                throw;
            }
            catch (MsalClientException ex) when (ex.Message.Contains("User canceled authentication"))
            {
                // The exception filter catches only client exceptions containing the cancel text;
                // other client exceptions fall through to the generic handler below.
                return;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("The browser based authentication dialog failed to complete.") ||
                    ex.Message.Contains("The browser based authentication dialog failed to complete for an unknown reason."))
                {
                    return;
                }
                if (ex.Message == "An error occurred while sending the request." &&
                    ex.InnerException != null &&
                    ex.InnerException.Message == "The remote name could not be resolved: 'login.microsoftonline.com'")
                {
                    _vm.SetAuthenticationMessage("An internet connection is required to sign in.");
                    return;
                }
                // Unlike the login handler, unrecognised sign-up errors are rethrown without being
                // recorded by the user activity service.
                throw;
            }
            finally
            {
                viewModel.AuthenticationInProgress = false;
            }
        }
    }
}
