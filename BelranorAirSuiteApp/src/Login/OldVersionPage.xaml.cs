/*
 * Once loaded, this page cancels every navigation its hosting navigation service raises, so the
 * user cannot leave it, while its hyperlinks open their target outside the app.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using Belranor.AirSuite.App.Controls;

namespace Belranor.AirSuite.App.Login
{
    public partial class OldVersionPage : AirSuitePage
    {
        private NavigationService _navigationService;

        public OldVersionPage()
        {
            InitializeComponent();
            Loaded += PageLoaded;
        }

        private void Hyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(e.Uri.ToString());
        }

        void PageLoaded(object sender, RoutedEventArgs e)
        {
            // This is null when no navigation container hosts the page, and then nothing is
            // blocked.
            _navigationService = NavigationService.GetNavigationService(this);
            if (_navigationService != null)
            {
                _navigationService.Navigating += NavigationServiceOnNavigating;
            }
        }

        void NavigationServiceOnNavigating(object sender, NavigatingCancelEventArgs e)
        {
            // Setting Cancel stops the frame from leaving this page.
            e.Cancel = true;
        }
    }
}
