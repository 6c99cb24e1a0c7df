/*
 * Page where a new user enters details. Binding validation errors are counted on the view model,
 * and Save is enabled only while the form is valid and no save is running. A successful save logs
 * a launch activity and opens the dashboard for an authorized profile, or opens the not-authorized
 * page otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.Dashboards;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.AuthModels.UserActivities;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.App.Users
{
    /// <summary>
    ///     Interaction logic for NewUserPage.xaml
    /// </summary>
    public partial class NewUserPage : AirSuitePage
    {
        private readonly NewUserViewModel _vm;

        public NewUserPage()
        {
            InitializeComponent();
            _vm = (NewUserViewModel)DataContext;
        }


        /// <summary>
        /// Each Added error raises the count and every other action lowers it, so two added errors
        /// and one removed leave 1; it is ignored once DataContext is null.
        /// </summary>
        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (DataContext == null) return;
            var viewModel = (ValidatedViewModel)DataContext;
            if (e.Action == ValidationErrorEventAction.Added)
            {
                viewModel.InvalidPropertyCount++;
            }
            else
            {
                viewModel.InvalidPropertyCount--;
            }
        }

        private async void SaveCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Blocks a second save that starts while the first is still running.
            if (_vm.IsInProgress)
            {
                return;
            }
            var userProfile = await _vm.SaveAsync();
            // A null profile leaves the user on this page.
            if (userProfile == null)
            {
                return;
            }
            if (userProfile.IsAuthorized)
            {
                // Only the authorized path logs a launch before moving to the dashboard.
                await ServiceLocator.Current.GetInstance<IUserActivityService>().AddEventAsync(new LaunchUserActivity());
                NavigationService.Navigate(new MainDashboardPage());
            }
            else
            {
                NavigationService.Navigate(new NotAuthorizedPage());
            }
        }


        private void SaveCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The null check covers a query that arrives before the constructor has assigned the
            // view model.
            e.CanExecute = _vm != null && _vm.IsValid && !_vm.IsInProgress;
            e.Handled = true;
        }
    }
}
