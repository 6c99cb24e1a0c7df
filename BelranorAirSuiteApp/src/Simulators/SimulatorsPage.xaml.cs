/*
 * Shows the simulators of the current project and sends selection and add events from its child
 * controls into the view model. On load, a page without a project redirects to the projects page;
 * otherwise it hooks the host's Navigating event so that leaving can be confirmed first. The
 * handler cancels each outgoing navigation, asks the view model, and on approval disposes the view
 * model, unhooks itself and re-issues the navigation. A simulator that is added is also recorded
 * as a user activity.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.AirAudits;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.App.Simulators.Interfaces;
using Belranor.AirSuite.Core.AuthModels.UserActivities;
using Belranor.AirSuite.Service.Models.Simulators;
using Belranor.AirSuite.Service.Users;
using System.Windows.Navigation;
namespace Belranor.AirSuite.App.Simulators
{
    /// <summary>
    ///     Interaction logic for SimulatorsPage.xaml
    /// </summary>
    public partial class SimulatorsPage : AirSuitePage
    {
        /// <summary>
        /// Taken from the DataContext that the XAML sets, so the cast throws if the markup supplies
        /// a different type.
        /// </summary>
        private readonly SimulatorsViewModel _vm;
        /// <summary>
        /// Assigned only when a project exists, and used later to unhook the handler and re-issue
        /// the navigation.
        /// </summary>
        private NavigationService _navigationService;
        public SimulatorsPage()
        {
            InitializeComponent();
            _vm = (SimulatorsViewModel)DataContext;
            // The navigation work waits for Loaded because GetNavigationService returns null until
            // the page is hosted in a navigation container.
            Loaded += PageLoaded;
        }


        private void PageLoaded(object sender, RoutedEventArgs e)
        {
            //If no project, navigate to project page, otherwise, set navigating
            if (!_vm.HasProject())
            {
                // In this branch no Navigating handler is attached, so leaving the redirect target
                // never prompts.
                NavigationService.GetNavigationService(this).Navigate(new ProjectsPage(TopNavDestination.Simulators));
            }
            else
            {
                _navigationService = NavigationService.GetNavigationService(this);
                if (_navigationService != null) _navigationService.Navigating += NavigationServiceOnNavigating;
            }
            // Sent in both branches so the top bar shows Simulators even while redirecting.
            Messenger.Default.Send(TopNavDestination.Simulators, "SetTopNav");
        }

        private async void NavigationServiceOnNavigating(object sender, NavigatingCancelEventArgs e)
        {
            // A navigation to another SimulatorsPage is dropped without asking.
            if (e.Content is SimulatorsPage)
            {
                e.Cancel = true;
                return;
            }

            // Cancelled before the await because the navigation service reads Cancel as soon as
            // this async void handler yields; an approved move is re-issued below instead.
            e.Cancel = true;

            if (await _vm.ConfirmLeavingPageAsync())
            {
                _vm.Dispose();
                // Unhooking before the Navigate call below keeps the re-issued navigation from
                // entering this handler and prompting a second time.
                _navigationService.Navigating -= NavigationServiceOnNavigating;
                // Clears bindings that still point at the disposed view model.
                DataContext = null;
                // A navigation by URI alone is re-issued by its Uri; with neither, the projects page
                // is used.
                if (e.Content == null && e.Uri != null) _navigationService.Navigate(e.Uri);
                else _navigationService.Navigate(e.Content ?? new ProjectsPage(TopNavDestination.Simulators));
            }
            else
            {
                //Because we need to reset the toolbar selection either way:
                Messenger.Default.Send(TopNavDestination.Simulators, "SetTopNav");
            }
        }

        private async void AddSimulatorControl_OnAddSimulator(object sender, RoutedEventArgs e)
        {
            // Assumes the routed event carries SimulatorChangedEventArgs; any other args type
            // makes the cast throw.
            var simulator = ((SimulatorChangedEventArgs)e).SelectedSimulator;
            _vm.SelectedSimulatorsViewModel.AddSimulator(simulator);
            await ServiceLocator.Current.GetInstance<IUserActivityService>().AddEventAsync(new AddSimulatorUserActivity(simulator.Name));
        }

        private async void SelectedSimulatorsControl_OnSelectedSimulatorChanged(object sender, RoutedEventArgs e)
        {
            var simulator = ((SimulatorChangedEventArgs)e).SelectedSimulator;
            // An EmptySimulatorViewModel selection turns IsSimulatorSelected off while the child
            // view models are still updated with it.
            _vm.IsSimulatorSelected = !(simulator is EmptySimulatorViewModel);
            _vm.SimulatorTypeViewModel.SetType(simulator);
            // The type is set before this await, and the summary changes only after the active
            // simulator has finished loading.
            await _vm.ActiveSimulatorViewModel.SetSimulatorAsync(simulator);
            _vm.SimulatorSummaryViewModel.SetSummary(simulator);
        }
    }
}
