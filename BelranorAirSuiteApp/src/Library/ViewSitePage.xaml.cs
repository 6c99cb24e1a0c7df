/*
 * Shows one site read-only through its view model and offers ways back to the sites list. The
 * constructor takes the view model from the DataContext that the XAML supplies during
 * InitializeComponent, then loads the chosen site into it. The save, generic and cancel button
 * handlers all navigate to a new SitesPage. The memo text box's key handler consults the view
 * model's remaining character count.
 */
using GalaSoft.MvvmLight.Ioc;
using Microsoft.ApplicationInsights;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Users;
using System.Windows;
using System.Windows.Input;

namespace Belranor.AirSuite.App.Library
{
    public partial class ViewSitePage
    {
        private readonly ViewSiteViewModel _vm;

        public ViewSitePage(Site selectedModel)
        {
            InitializeComponent();
            // The cast relies on InitializeComponent having set DataContext to a
            // ViewSiteViewModel; a null DataContext makes SetSite throw, and another type makes
            // the cast throw.
            _vm = (ViewSiteViewModel)DataContext;
            _vm.SetSite(selectedModel);
        }

        private async void btnSave_Click(object sender, RoutedEventArgs e)
        {
            var navigationService = NavigationService.GetNavigationService(this);
            navigationService?.Navigate(new SitesPage());
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var navigationService = NavigationService.GetNavigationService(this);
            navigationService.Navigate(new SitesPage());
        }

        private void txtMemo_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking the key as handled stops it from reaching the text box, so no input is
            // accepted once MemoRemainingCount is zero or negative.
            if (_vm.MemoRemainingCount <= 0) { e.Handled = true; }
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            var navigationService = NavigationService.GetNavigationService(this);
            navigationService.Navigate(new SitesPage());
        }
    }
}
