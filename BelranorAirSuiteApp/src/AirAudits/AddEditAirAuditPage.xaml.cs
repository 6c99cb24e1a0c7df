/*
 * Guards leaving the air audit edit page. On load it either sends the user to the projects list,
 * when the view model has no project, or hooks the frame's Navigating event; either way the top
 * nav is set to AirAudit. Every later navigation is cancelled up front, the view model is asked to
 * confirm, and only after a yes is the page torn down and the navigation re-issued by hand.
 */
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.Service.Users;
using System.Windows;
using System.Windows.Navigation;
using Belranor.AirSuite.Client;

namespace Belranor.AirSuite.App.AirAudits
{
    public partial class AddEditAirAuditPage : AirSuitePage
    {
        private readonly AddEditAirAuditViewModel _vm;
        private NavigationService _navigationService;

        public AddEditAirAuditPage()
        {
            InitializeComponent();

            _vm = (AddEditAirAuditViewModel)DataContext;

            Loaded += PageLoaded;

            ServiceLocator.Current.GetInstance<IUserActivityService>().TrackPageView(GetType().Name);
        }

        private void PageLoaded(object sender, RoutedEventArgs e)
        {
            if (!_vm.HasProject())
            {
                NavigationService.GetNavigationService(this).Navigate(new ProjectsPage(TopNavDestination.AirAudit));
            }
            else
            {
                _navigationService = NavigationService.GetNavigationService(this);
                if (_navigationService != null)
                {
                    _navigationService.Navigating += NavigationServiceOnNavigating;
                }
            }

            Messenger.Default.Send(TopNavDestination.AirAudit, "SetTopNav");
        }

        /// <summary>
        /// The cancel flag must be set before the first await, because the handler hands control
        /// back to the navigation service at that await and the flag is read then; a move to
        /// another instance of this page is simply dropped.
        /// </summary>
        private async void NavigationServiceOnNavigating(object sender, NavigatingCancelEventArgs e)
        {
            if (e.Content is AddEditAirAuditPage)
            {
                e.Cancel = true;
                return;
            }
            else
            {
                e.Cancel = true;
            }

            if (await _vm.ConfirmLeavingPageAsync())
            {
                _vm.Dispose();
                // Unsubscribing before re-issuing the navigation matters: otherwise the new
                // navigation would come back into this handler and be cancelled again.
                _navigationService.Navigating -= NavigationServiceOnNavigating;
                DataContext = null;

                //hack: navigation service continues navigation to a disposed Validation Page, so we must issue a new navigation class with the correct project.
                if (e.Uri != null && e.Uri.ToString().EndsWith("AuditDataFileValidationPage.xaml"))
                {
                    _navigationService.Navigate(new AuditDataFileValidationPage());
                }
                else
                {
                    // A URI-only navigation has no Content, so it is re-issued by its Uri; with neither, it falls back to the projects list.
                    if (e.Content == null && e.Uri != null)
                    {
                        _navigationService.Navigate(e.Uri);
                    }
                    else
                    {
                        _navigationService.Navigate(e.Content ?? new ProjectsPage(TopNavDestination.AirAudit));
                    }
                }
            }
            else
            {
                // When the user chooses to stay, the top nav is pointed back at the air audit
                // area.
                Messenger.Default.Send(TopNavDestination.AirAudit, "SetTopNav");
            }
        }
    }
}
