using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.Login;

namespace Belranor.AirSuite.App.Users
{
    /// <summary>
    /// Shown when the signed-in account's profile is not authorized (LoginPage, NewUserPage,
    /// MainWindow). The top navigation is hidden on this page.
    /// </summary>
    public partial class NotAuthorizedPage : AirSuitePage
    {
        public NotAuthorizedPage()
        {
            InitializeComponent();
        }

        private void Hyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(e.Uri.ToString());
        }

        private void BtnSignIn_Click(object sender, RoutedEventArgs e)
        {
            NavigationService?.Navigate(new LoginPage());
        }
    }
}
