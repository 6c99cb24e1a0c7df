/*
 * Lists a customer's projects and routes the user from there into the other app areas. Most
 * navigations are preceded by a "SetTopNav" message carrying the matching TopNavDestination. The
 * topNav given at construction picks where the add-customer flow leads and is handed to the view
 * model on load. Adding a project goes through the AddProjectDialog resource: the command binding
 * gates and opens it, and the save handler persists the project, closes the dialog and jumps to
 * the page for the chosen project type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.Navigation;
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.AirAudits
{
    public partial class ProjectsPage : AirSuitePage
    {
        private readonly ProjectsViewModel _vm;
        private readonly TopNavDestination _topNav;

        public ProjectsPage(TopNavDestination topNav)
        {
            // Constructing a page with a destination broadcasts it at once, before the page is
            // shown; the parameterless constructor sends nothing and defaults to Home.
            Messenger.Default.Send(topNav, "SetTopNav");

            InitializeComponent();

            _topNav = topNav;
            _vm = (ProjectsViewModel)DataContext;
            Loaded += OnLoaded;
        }

        public ProjectsPage()
        {
          InitializeComponent();

          _topNav = TopNavDestination.Home;
          _vm = (ProjectsViewModel)DataContext;
          Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // As a page resource, the dialog doesn't inherit the page's DataContext, so it is
            // wired to the add-project view model here by hand.
            var addProjectDialog = (CustomDialog)Resources["AddProjectDialog"];
            addProjectDialog.DataContext = _vm.AddProjectViewModel;

            _vm.SetTopNav(_topNav);
        }

        private void ButtonAddCustomer_OnClick(object sender, RoutedEventArgs e)
        {
            // Building this ProjectsPage already sends a SetTopNav message for _topNav; in the
            // default case the Home page built below sends a second one, so Home is the last
            // destination broadcast.
            var cameFrom = new ProjectsPage(_topNav);

            AirSuitePage destination;

            // Maps the current area to the page handed on as the destination; ViewAir, Home and
            // any other value fall to a Home projects list.
            switch (_topNav)
            {
                case TopNavDestination.AirAudit:
                    destination = new AddEditAirAuditPage();
                    break;
                case TopNavDestination.Calculators:
                    destination = new Calculators.CalculatorsPage();
                    break;
                case TopNavDestination.Simulators:
                    destination = new Simulators.SimulatorsPage();
                    break;
                case TopNavDestination.Reports:
                    destination = new Reports.ReportsPage();
                    break;
                case TopNavDestination.LogAir:
                    destination = new LogAir.LogAirPage();
                    break;
                default:
                    destination = new ProjectsPage(TopNavDestination.Home);
                    break;
            }

            NavigationService?.Navigate(new Library.AddEditCustomerPage(destination, cameFrom));
        }

        public async void AddProjectDialog_OnSaveProject(object sender, RoutedEventArgs e)
        {
            // Without a chosen type there is no page to open, so nothing is saved either; a
            // refused name saves nothing.
            if (_vm?.AddProjectViewModel.SelectedProjectType is null || !_vm.AddProjectViewModel.IsValidName) return;

            await _vm.SaveProjectAsync();

            var dialog = (CustomDialog)Resources["AddProjectDialog"];
            await _vm.CloseDialogAsync(dialog);

            // Matching is on the lowercased type name: a type of "Air Audit" becomes "air audit"
            // and opens AddEditAirAuditPage under the AirAudit top nav, while an unmatched name
            // opens the main dashboard under Home. This list has a ViewAir case and no Reports
            // case, unlike the add-customer switch.
            var projectType = _vm.AddProjectViewModel.SelectedProjectType.ToLower();

            TopNavDestination destination;
            Page page;

            switch (projectType)
            {
                case "air audit":
                    destination = TopNavDestination.AirAudit;
                    page = new AddEditAirAuditPage();
                    break;
                case "calculators":
                    destination = TopNavDestination.Calculators;
                    page = new Calculators.CalculatorsPage();
                    break;
                case "simulators":
                    destination = TopNavDestination.Simulators;
                    page = new Simulators.SimulatorsPage();
                    break;
                case "logair":
                    destination = TopNavDestination.LogAir;
                    page = new LogAir.LogAirPage();
                    break;
                case "viewair":
                    destination = TopNavDestination.ViewAir;
                    page = new ViewAir.ViewAirPage();
                    break;
                default:
                    destination = TopNavDestination.Home;
                    page = new Dashboards.MainDashboardPage();
                    break;
            }

            Messenger.Default.Send(destination, "SetTopNav");
            NavigationService?.Navigate(page);
        }

        private async void AddProjectDialog_OnCancelProject(object sender, RoutedEventArgs e)
        {
            var dialog = (CustomDialog)Resources["AddProjectDialog"];
            // Cancelling only closes the dialog; nothing is saved.
            await _vm.CloseDialogAsync(dialog);
        }

        private void ButtonSummaryEditProject_Click(object sender, RoutedEventArgs e)
        {
            // Each summary button sends its matching SetTopNav message before navigating, so the
            // nav bar names the area being opened.
            Messenger.Default.Send(TopNavDestination.AirAudit, "SetTopNav");
            NavigationService.Navigate(new AddEditAirAuditPage());
        }

        private async void ButtonSummaryCopyProject_Click(object sender, RoutedEventArgs e)
        {
            // Copying stays on this page; no navigation follows.
            await _vm.CopyProjectAsync();
        }

        private void ButtonSummaryViewReports_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Default.Send(TopNavDestination.Reports, "SetTopNav");
            NavigationService.Navigate(new Reports.ReportsPage());
        }

        private void ButtonSummaryAddCalculations_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Default.Send(TopNavDestination.Calculators, "SetTopNav");
            NavigationService.Navigate(new Calculators.CalculatorsPage());
        }

        private void ButtonSummaryCreateEditSimulation_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Default.Send(TopNavDestination.Simulators, "SetTopNav");
            NavigationService.Navigate(new Simulators.SimulatorsPage());
        }

        private void AddProjectCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // cant add project when shared projects selected. disable until they move it to their own customer.
            e.CanExecute = _vm?.ListViewModel.SelectedCustomer != null && 
                           _vm.ListViewModel.SelectedCustomer.Name != "Shared Projects";
            // Marking the query handled stops it from routing further up, so this answer is final.
            e.Handled = true;
        }

        private async void AddProjectCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var dialog = (BaseMetroDialog)e.Parameter;
            // SelectedCustomer is used without a check, relying on CanExecute to allow the command
            // only when a customer is selected; the existing names are loaded before the dialog is
            // shown.
            await _vm.AddProjectViewModel.LoadExistingProjectNamesAsync(_vm.ListViewModel.SelectedCustomer.Id);
            await _vm.ShowDialogAsync(dialog);
        }

        private void ButtonSummaryAddData_OnClick(object sender, RoutedEventArgs e)
        {
            Messenger.Default.Send(TopNavDestination.LogAir, "SetTopNav");
            NavigationService.Navigate(new LogAir.LogAirPage());
        }
    }
}
