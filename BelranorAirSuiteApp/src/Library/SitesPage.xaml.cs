/*
 * Code-behind for the sites page. It turns button clicks and list events into navigation to the
 * view or add/edit site pages, or into calls on the SitesViewModel taken from the page's
 * DataContext. Handlers that act on the selection read SelectedSite from that view model and
 * return early when it is null.
 */
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.Library
{
    /// <summary>
    ///     Interaction logic for SitesPage.xaml
    /// </summary>
    public partial class SitesPage : AirSuitePage
    {
        private readonly SitesViewModel _vm;

        public SitesPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which loads the XAML that supplies the DataContext.
            // The cast throws if the DataContext is a different type.
            _vm = (SitesViewModel)DataContext;
        }

        private void BtnAddSite_Click(object sender, RoutedEventArgs e)
        {
            // A new, empty Site opens the editor to create a record.
            NavigationService.Navigate(new AddEditSitePage(new Site()));
        }

        private void ButtonSummaryViewCustomer_Click(object sender, RoutedEventArgs e)
        {
            var site = _vm.SelectedSite;
            if (site == null) return;
            NavigationService?.Navigate(new ViewSitePage(site));
        }

        private void ButtonSummaryEditCustomer_Click(object sender, RoutedEventArgs e)
        {
            var site = _vm.SelectedSite;
            if (site == null) return;
            NavigationService?.Navigate(new AddEditSitePage(site));
        }

        /// <summary>
        /// An async void event handler. Deletion acts on whatever the view model currently holds as
        /// SelectedSite.
        /// </summary>
        private async void ButtonSummaryDeleteCustomer_Click(object sender, RoutedEventArgs e)
        {
            await _vm.DeleteSiteAsync();
        }

        private void lstSites_SelectedSiteConfirmed(object sender, RoutedEventArgs e)
        {
            // The handler receives RoutedEventArgs, so this cast expects the list to raise
            // SiteChangedEventArgs.
            var args = (SiteChangedEventArgs)e;
            if (args.SelectedSite == null) return;

            // Sites added by Belranor open read-only, while user sites open for editing.
            if (args.SelectedSite.BelranorAdded)
            {
                NavigationService.Navigate(new ViewSitePage(args.SelectedSite));
            }
            else
            {
                NavigationService.Navigate(new AddEditSitePage(args.SelectedSite));
            }
        }

        private async void lstSites_SelectedSiteChanged(object sender, RoutedEventArgs e)
        {
            var args = (SiteChangedEventArgs)e;
            // The view model re-fetches the highlighted site by Id and sets ViewSelectedSite, so
            // the page shows the full record.
            await _vm.SelectedSiteChanged(args.SelectedSite);
        }

        private void ButtonSummaryCopySite_Click(object sender, RoutedEventArgs e)
        {
            var site = _vm.SelectedSite;
            // Builds a new Site with no Id, Name or Favorite so saving it creates a record rather
            // than overwriting the source. Does nothing if no site is selected.
            if (site == null) return;
            var targetSite = new Site
            {
                UserProfileId = site.UserProfileId,
                City = site.City,
                LocationId = site.LocationId,
                PostalCode = site.PostalCode,
                Elevation = site.Elevation,
                SummerAmbientTemperature = site.SummerAmbientTemperature,
                WinterAmbientTemperature = site.WinterAmbientTemperature,
                SummerRelativeHumidity = site.SummerRelativeHumidity,
                WinterRelativeHumidity = site.WinterRelativeHumidity
            };

            NavigationService?.Navigate(new AddEditSitePage(targetSite));
        }
    }
}
