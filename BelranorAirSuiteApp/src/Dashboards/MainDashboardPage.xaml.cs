/*
 * Runs the main dashboard page. It takes its view model from the page's DataContext and records a
 * page view when the page is created. It turns page-change events into frame navigation. It also
 * drives the manual token refresh, which sends the user to the login page or shows a message for
 * the sign-in failures it recognises.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Identity.Client;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.Service.Sync;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.App.Dashboards
{
    /// <summary>
    /// Interaction logic for MainDashboardPage.xaml
    /// </summary>
    public partial class MainDashboardPage : Page
    {
        private readonly MainDashboardViewModel _vm;

        public MainDashboardPage()
        {
            InitializeComponent();
            
            // The view model is whatever DataContext holds once InitializeComponent has run, and
            // the cast throws if it holds another type.
            _vm = (MainDashboardViewModel)DataContext;

            Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<IUserActivityService>()
                .TrackPageView("MainDashboard");
        }

        public void OnPageChanged(object sender, RoutedEventArgs e)
        {
            // Expects the routed args to be PageNavigationEventArgs, because any other type makes
            // this cast throw.
            var pageChangedEvent = (PageNavigationEventArgs)e;
            this.NavigationService.Navigate(pageChangedEvent.Destination);
        }

        private async void ButtonUpdateUserToken_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var profile = await _vm.RefreshUserToken();
                // A missing profile, or one that is not authorized, sends the user back to the
                // login page.
                if (profile == null || !profile.IsAuthorized)
                {
                    NavigationService.Navigate(new Login.LoginPage());
                }
            }
            catch (MsalServiceException ex)
            {
                // Only an exact match on this message counts as a user cancel and is ignored. The
                // rethrow below is not caught by the general handler, since a sibling catch block
                // does not see it.
                if (ex.Message == "User canceled authentication")
                {
                    return;
                }
                throw;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("The browser based authentication dialog failed to complete."))
                {
                    NavigationService.Navigate(new Login.LoginPage());
                }
                else if(ex.Message == "An error occurred while sending the request." && ex.InnerException != null && ex.InnerException.Message == "The remote name could not be resolved: 'login.microsoftonline.com'")
                {
                    // Reached when sending failed because the sign-in host name could not be
                    // resolved. The user stays on the dashboard and the message is shown there.
                    _vm.SetAuthenticationMessage("An internet connection is required to sign in.");
                }
                else
                {
                    throw;
                }
            }
        }

        private void Hyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Uri.ToString());
        }
    }
}
