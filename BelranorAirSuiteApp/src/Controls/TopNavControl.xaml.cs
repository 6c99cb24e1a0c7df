using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.AirAudits;
using Belranor.AirSuite.App.Calculators;
using Belranor.AirSuite.App.Dashboards;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Help;
using Belranor.AirSuite.App.Library;
using Belranor.AirSuite.App.LogAir;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.App.Reports;
using Belranor.AirSuite.App.Settings;
using Belranor.AirSuite.App.Simulators;
using Belranor.AirSuite.App.ViewAir;

namespace Belranor.AirSuite.App.Controls
{
    /// <summary>
    /// The top navigation bar of MainWindow. Each button raises AirSuitePage.NavigateTo with its
    /// page; MainWindow.OnPageChanged handles it and sends pages that need a project to the
    /// projects page while none is selected. MainWindow checks the button of the current area.
    /// </summary>
    public partial class TopNavControl : UserControl
    {
        public TopNavControl()
        {
            InitializeComponent();
        }

        private void Navigate(Page destination)
        {
            RaiseEvent(new PageNavigationEventArgs(AirSuitePage.NavigateTo, destination));
        }

        private void BtnHome_Click(object sender, RoutedEventArgs e) => Navigate(new MainDashboardPage());

        /// <summary>
        /// The library holds four pages: the button opens their menu.
        /// </summary>
        private void BtnLibrary_Click(object sender, RoutedEventArgs e)
        {
            btnLibrary.ContextMenu.PlacementTarget = btnLibrary;
            btnLibrary.ContextMenu.IsOpen = true;
        }

        private void MenuCustomers_Click(object sender, RoutedEventArgs e)
        {
            Navigate(new CustomersPage());
        }

        /// <summary>
        /// Sites, utilities and compressors open by their navigation keys (ViewModelLocator).
        /// </summary>
        private void MenuLibraryPage_Click(object sender, RoutedEventArgs e)
        {
            ServiceLocator.Current.GetInstance<IFrameNavigationService>().NavigateTo((string)((MenuItem)sender).Tag);
        }

        private void BtnAirAudit_Click(object sender, RoutedEventArgs e)
        {
            Navigate(new AddEditAirAuditPage());
        }

        private void BtnCalcs_Click(object sender, RoutedEventArgs e)
        {
            Navigate(new CalculatorsPage());
        }

        private void BtnSimulators_Click(object sender, RoutedEventArgs e)
        {
            Navigate(new SimulatorsPage());
        }

        private void BtnLogAir_Click(object sender, RoutedEventArgs e)
        {
            Navigate(new LogAirPage());
        }

        private void BtnViewAir_Click(object sender, RoutedEventArgs e)
        {
            Navigate(new ViewAirPage());
        }

        private void BtnReports_Click(object sender, RoutedEventArgs e)
        {
            Navigate(new ReportsPage());
        }

        private void BtnSettings_Click(object sender, RoutedEventArgs e) => Navigate(new SettingsPage());

        private void BtnHelp_Click(object sender, RoutedEventArgs e) => Navigate(new HelpPage());
    }
}
