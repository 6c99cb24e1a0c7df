/*
 * Code-behind for a page that adds or edits a Utility. Each constructor hands the view model
 * either a fresh Utility or the one passed in. Cancel navigates back to the utilities list.
 * Binding validation errors raise or lower a running invalid-property count on the view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.Library
{
    public partial class AddEditUtilityPage
    {
        public AddEditUtilityPage()
        {
            InitializeComponent();

            var model = new Utility();
            ((AddEditUtilityViewModel)DataContext).SetModel(model);
        }

        public AddEditUtilityPage(Utility selectedModel)
        {
            InitializeComponent();
            ((AddEditUtilityViewModel)DataContext).SetModel(selectedModel);
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            var navigationService = NavigationService.GetNavigationService(this);
            navigationService?.Navigate(new UtilitiesPage());
        }

        /// <summary>
        /// An Added error raises the count and any other action lowers it, so the count follows how
        /// many bindings are failing at the moment.
        /// </summary>
        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }

            var context = (ViewModel.ValidatedViewModel)DataContext;

            if (e.Action == ValidationErrorEventAction.Added)
            {
                context.InvalidPropertyCount++;
            }
            else
            {
                context.InvalidPropertyCount--;
            }
        }
    }
}
