/*
 * Hosts the main frame and navigation bar: once the window loads it asks MainViewModel whether a
 * signed-in profile exists and shows either the login page or the main dashboard. Pages request
 * navigation through the routed NavigateTo event, which is redirected to one shared ProjectsPage
 * whenever the target needs a project and none is loaded. Navigation hides the top bar on sign-in
 * and access pages, and "SetTopNav" messages check the matching top bar button. Startup failures
 * are recorded through IUserActivityService and fall back to the login page.
 */
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.AirAudits;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.Dashboards;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Login;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Users;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Navigation;
using Belranor.AirSuite.Core.AuthModels.UserActivities;

namespace Belranor.AirSuite.App
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        #region fields

        private readonly MainViewModel _vm;
        private readonly IProjectContainer _projectContainer;
        private readonly ProjectsPage _projectsPage;

        #endregion
        #region ctor

        public MainWindow()
        {
            try
            {
                InitializeComponent();
                AddHandler(AirSuitePage.NavigateTo, new RoutedEventHandler(OnPageChanged));
                // Hands the error dialog from the window resources to MainViewModel; the message
                // reaches it only if the view model has already registered, which it does in its
                // constructor.
                Messenger.Default.Send((MahApps.Metro.Controls.Dialogs.CustomDialog)Resources["errorMessageDialog"], "SelectErrorDialog");
                _vm = (MainViewModel) DataContext;
                Messenger.Default.Register<TopNavDestination>(this, "SetTopNav", destination => { SetTopNav(destination); });
                _projectContainer = ServiceLocator.Current.GetInstance<IProjectContainer>();
                _projectsPage = new ProjectsPage();
                Loaded += OnLoaded;
            }
            catch (Exception ex)
            {
                // A failure anywhere in construction leaves the window on the login page, with
                // fields assigned after the failing step still null.
                ServiceLocator.Current.GetInstance<IUserActivityService>().TrackException(ex);
                MainFrame.Navigate(new LoginPage());
            }
        }

        private async void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            try
            {
                // A null profile means no usable token or profile email, so the user has to sign
                // in again.
                if (await _vm.LoadedAsync() == null)
                {
                    MainFrame.Navigate(new LoginPage());
                }
                else
                {
                    await ServiceLocator.Current.GetInstance<IUserActivityService>().AddEventAsync(new LaunchUserActivity());
                    MainFrame.Navigate(new MainDashboardPage());
                }
            }
            catch (Exception ex)
            {
                // This also catches the exception LoadedAsync rethrows after trying to restore the
                // previous database.
                ServiceLocator.Current.GetInstance<IUserActivityService>().TrackException(ex);
                MainFrame.Navigate(new LoginPage());
            }
        }

        #endregion
        #region window events

        public void OnPageChanged(object sender, RoutedEventArgs e)
        {
            // The cast assumes every NavigateTo event carries PageNavigationEventArgs; other
            // argument types throw InvalidCastException.
            var args = (PageNavigationEventArgs)e;

            // The same ProjectsPage instance is reused for each redirect, so its state carries
            // over between visits.
            if (IsProjectRequired(args.Destination) && !_projectContainer.Project.Any())
            {
                MainFrame.Navigate(_projectsPage);
            }
            else
            {
                MainFrame.Navigate(args.Destination);
            }
        }
        /// <summary>
        /// Only these six page types need an open project; any other page, including null, gives
        /// false.
        /// </summary>
        private bool IsProjectRequired(System.Windows.Controls.Page destination)
        {
            if (destination is AddEditAirAuditPage || destination is Simulators.SimulatorsPage
                || destination is Calculators.CalculatorsPage || destination is LogAir.LogAirPage
                || destination is ViewAir.ViewAirPage || destination is Reports.ReportsPage)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Occurs when user navigates to a new page.
        /// Allows ability to show and hide navigation bar on pages where desired.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainFrame_Navigated(object sender, NavigationEventArgs e)
        {
            // Only these four page types hide the bar; any other content shows it.
            if (e.Content is LoginPage || e.Content is Users.NewUserPage || e.Content is Users.NotAuthorizedPage || e.Content is OldVersionPage)
            {
                mainNav.Visibility = Visibility.Hidden;
            }
            else
            {
                mainNav.Visibility = Visibility.Visible;
            }
        }

        private void SetTopNav(TopNavDestination destination)
        {
            // Any value without its own case checks the home button.
            switch (destination)
            {
                case TopNavDestination.Library:
                    mainNav.btnLibrary.IsChecked = true;
                    break;
                case TopNavDestination.AirAudit:
                    mainNav.btnAirAudit.IsChecked = true;
                    break;
                case TopNavDestination.Calculators:
                    mainNav.btnCalcs.IsChecked = true;
                    break;
                case TopNavDestination.LogAir:
                    mainNav.btnLogAir.IsChecked = true;
                    break;
                case TopNavDestination.ViewAir:
                    mainNav.btnViewAir.IsChecked = true;
                    break;
                case TopNavDestination.Simulators:
                    mainNav.btnSimulators.IsChecked = true;
                    break;
                case TopNavDestination.Reports:
                    mainNav.btnReports.IsChecked = true;
                    break;
                default:
                    mainNav.btnHome.IsChecked = true;
                    break;
            }
        }
        #endregion
        #region hyperlink

        private void Hyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Passes the link's URI string to Process.Start so the shell opens it with the default
            // handler.
            Process.Start(e.Uri.ToString());
        }

        #endregion
    }
}
