/*
 * Routes the utility list's selection and the summary buttons to other pages. Selection changes
 * are copied into the view model, and the summary buttons act on that stored selection. Navigation
 * goes through the page's NavigationService, so nothing happens when the page has no navigation
 * host.
 */
using System.Windows;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Utilities;

namespace Belranor.AirSuite.App.Library
{
    /// <summary>
    /// Interaction logic for UtilitiesPage.xaml
    /// </summary>
    public partial class UtilitiesPage : AirSuitePage
    {
        private readonly UtilitiesViewModel _vm;

        public UtilitiesPage()
        {
            InitializeComponent();
            // The view model comes from the locator binding set on the page's DataContext in XAML.
            _vm = (UtilitiesViewModel)DataContext;
        }

        private void ButtonAddUtility_Click(object sender, RoutedEventArgs e)
        {
            NavigationService?.Navigate(new AddEditUtilityPage());
        }

        private void lstUtilities_SelectedUtilityChanged(object sender, RoutedEventArgs e)
        {
            // The routed args must be UtilityChangedEventArgs. A null utility clears the view
            // model's selection, which the summary buttons then treat as nothing selected.
            _vm.SelectedUtility = ((UtilityChangedEventArgs)e).SelectedUtility;
        }

        /// <summary>
        /// Utilities added by Belranor open read-only, the user's own for editing.
        /// </summary>
        private void lstUtilities_SelectedUtilityConfirmed(object sender, RoutedEventArgs e)
        {
            var utility = ((UtilityChangedEventArgs)e).SelectedUtility;
            if (utility == null) return;

            NavigationService?.Navigate(utility.BelranorAdded ? new ViewUtilityPage(utility) : new AddEditUtilityPage(utility));
        }

        private void ButtonSummaryEditUtility_Click(object sender, RoutedEventArgs e)
        {
            // Edit and delete are refused for utilities flagged BelranorAdded, while view is open
            // to every selected utility.
            if (_vm.SelectedUtility == null || _vm.SelectedUtility.BelranorAdded) return;
            NavigationService?.Navigate(new AddEditUtilityPage(_vm.SelectedUtility));
        }

        private void ButtonSummaryViewUtility_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.SelectedUtility == null) return;
            NavigationService?.Navigate(new ViewUtilityPage(_vm.SelectedUtility));
        }

        private async void ButtonSummaryDeleteUtility_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.SelectedUtility == null || _vm.SelectedUtility.BelranorAdded) return;
            // Acts on the view model's stored selection, not on the event's source.
            await _vm.DeleteUtilityAsync();
        }
    }
}
