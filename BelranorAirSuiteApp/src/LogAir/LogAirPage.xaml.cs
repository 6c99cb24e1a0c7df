/*
 * Runs the air logging page. On load it redirects to the projects page when there is no named
 * project. Otherwise it stops each navigation away, asks the view model to confirm, and then
 * issues the navigation again itself. It announces its top navigation entry through the messenger
 * and enables the play command only while the view model reports air logging as available.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;
using Autofac;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.AirAudits;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.App.Projects;

namespace Belranor.AirSuite.App.LogAir
{
    /// <summary>
    /// Interaction logic for LogAirPage.xaml
    /// </summary>
    public partial class LogAirPage : AirSuitePage
    {
        private readonly LogAirViewModel _vm;
        private NavigationService _navigationService;

        public LogAirPage()
        {
            InitializeComponent();
            _vm = (LogAirViewModel)DataContext;
            Loaded += PageLoaded;
        }

        private async void NavigationServiceOnNavigating(object sender, NavigatingCancelEventArgs e)
        {
            // Navigation to another LogAirPage is dropped outright.
            if (e.Content is LogAirPage)
            {
                e.Cancel = true;
            }
            else
            {
                // Cancel is set before the await because the frame reads it as soon as the handler
                // first yields.
                e.Cancel = true;
                var shouldLeave = await _vm.ConfirmLeavingPageAsync();
                if (shouldLeave)
                {
                    // Unsubscribing first keeps this handler from cancelling its own reissued
                    // navigation, and the DataContext is cleared as the page is left.
                    _navigationService.Navigating -= NavigationServiceOnNavigating;
                    DataContext = null;
                    // A navigation by URI alone is re-issued by its Uri; with neither Content nor
                    // Uri, it falls back to the projects page.
                    if (e.Content == null && e.Uri != null) _navigationService.Navigate(e.Uri);
                    else _navigationService.Navigate(e.Content ?? new AirAudits.ProjectsPage(TopNavDestination.LogAir));
                }
                else
                {
                    // When the user stays, the top navigation is set back to this page's entry.
                    Messenger.Default.Send(TopNavDestination.LogAir, "SetTopNav");
                }
            }
        }

        private void PageLoaded(object sender, RoutedEventArgs e)
        {
            // With no project, or a first project without a name, the user is sent to pick a
            // project and navigation is never hooked.
            if (!_vm.Project.Any() || string.IsNullOrWhiteSpace(_vm.Project.First().Name))
            {
                NavigationService.GetNavigationService(this).Navigate(new AirAudits.ProjectsPage(TopNavDestination.LogAir));
            }
            else
            {
                _navigationService = NavigationService.GetNavigationService(this);
                if (_navigationService != null)
                {
                    _navigationService.Navigating += NavigationServiceOnNavigating;
                }
            }

            // Sent on every load, including the redirect case, to recipients registered with the
            // SetTopNav token.
            Messenger.Default.Send(TopNavDestination.LogAir, "SetTopNav");
        }
        

        private void PlayCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // _vm is null when DataContext was null at construction. Marking the query handled
            // stops it routing further.
            e.CanExecute = _vm != null && _vm.IsLogAirAvailable;
            e.Handled = true;
        }

        private void PlayCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            _vm.LaunchLogAir();
        }
    }
}
