/*
 * Edits one site through the view model that the page's XAML sets as its DataContext; saving a
 * valid site returns to the sites list once the save completes, and cancelling returns there at
 * once.
 */
using System.Windows;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.Library
{
    /// <summary>
    /// Interaction logic for AddEditSitePage.xaml
    /// </summary>
    public partial class AddEditSitePage : AirSuitePage
    {
        private readonly AddEditSiteViewModel _vm;

        public AddEditSitePage(Site selectedModel)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the DataContext that this cast
            // expects.
            _vm = (AddEditSiteViewModel)DataContext;
            _vm.SetSite(selectedModel);
        }

        private async void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            // An invalid site neither saves nor leaves the page.
            if (!_vm.IsValid)
                return;

            await _vm.SaveSiteAsync();
            NavigationService.GetNavigationService(this)?.Navigate(new SitesPage());
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GetNavigationService(this)?.Navigate(new SitesPage());
        }
    }
}
