/*
 * Page that launches the external ViewAir program for the current project. It follows the same
 * leave-confirmation pattern as the simulators page: it redirects to the projects page when there
 * is no project or its name is blank, and otherwise cancels each outgoing navigation and re-issues
 * it after confirmation. The Play command is enabled only while the view model reports ViewAir as
 * available.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Belranor.AirSuite.App.AirAudits;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.Navigation;
using System.Windows.Navigation;
namespace Belranor.AirSuite.App.ViewAir
{
    /// <summary>
    /// Interaction logic for ViewAirPage.xaml
    /// </summary>
    public partial class ViewAirPage : AirSuitePage
    {
        private readonly ViewAirViewModel _vm;
        private NavigationService _navigationService;

        public ViewAirPage()
        {
            InitializeComponent();
            _vm = (ViewAirViewModel)DataContext;
            Loaded += PageLoaded;
        }

        /// <summary>
        /// Attached only in PageLoaded when a named project exists.
        /// </summary>
        private async void NavigationServiceOnNavigating(object sender, NavigatingCancelEventArgs e)
        {
            if (e.Content is ViewAirPage)
            {
                e.Cancel = true;
                return;
            }
            // Cancelled up front because the async void handler yields at the await; an approved
            // navigation is re-issued afterwards.
            e.Cancel = true;

            if (await _vm.ConfirmLeavingPageAsync())
            {
                // Removed before re-navigating so the re-issued request does not prompt again;
                // unlike the simulators page, the view model is not disposed here.
                _navigationService.Navigating -= NavigationServiceOnNavigating;
                DataContext = null;
                // A navigation by URI alone is re-issued by its Uri; with neither Content nor Uri,
                // the projects page is used.
                if (e.Content == null && e.Uri != null) _navigationService.Navigate(e.Uri);
                else _navigationService.Navigate(e.Content ?? new ProjectsPage(TopNavDestination.ViewAir));
            }
            else
            {
                //Because we need to reset the toolbar selection either way:
                Messenger.Default.Send(TopNavDestination.ViewAir, "SetTopNav");
            }
        }

        private void PageLoaded(object sender, RoutedEventArgs e)
        {
            //If no project, navigate to project page, otherwise, set navigating
            if (!_vm.Project.Any() || string.IsNullOrWhiteSpace(_vm.Project.First().Name))
            {
                // Runs for an empty project option or a blank first name, and no leave handler is
                // attached.
                NavigationService.GetNavigationService(this).Navigate(new ProjectsPage(TopNavDestination.ViewAir));
            }
            else
            {
                _navigationService = NavigationService.GetNavigationService(this);
                if (_navigationService != null) _navigationService.Navigating += NavigationServiceOnNavigating;
            }
            // Sent in both branches so the top bar shows ViewAir even during a redirect.
            Messenger.Default.Send(TopNavDestination.ViewAir, "SetTopNav");
        }

        private void PlayCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Keeps Play disabled until a ViewAir executable has been found or chosen.
            e.CanExecute = _vm != null && _vm.IsViewAirAvailable;
            e.Handled = true;
        }

        private void PlayCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Does nothing when the path is blank.
            _vm.LaunchViewAir();
        }
    }
}
