/*
 * Code-behind that shows or hides the add-measurement fields by setting ShowAddFields on the view
 * model. It also keeps the view model's InvalidPropertyCount equal to the number of binding
 * validation errors currently active in this control.
 */
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.App.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    /// <summary>
    /// Interaction logic for CompressorMeasurementControl.xaml
    /// </summary>
    public partial class CompressorMeasurementControl : UserControl
    {
        public CompressorMeasurementControl()
        {
            InitializeComponent();
        }

        #region Internal Event Handlers
        private void hideAddFields_Click(object sender, RoutedEventArgs e)
        {
            ((CompressorMeasurementViewModel)DataContext).ShowAddFields = false;
        }

        private void btnAddMeasurement_Click(object sender, RoutedEventArgs e)
        {

            ((CompressorMeasurementViewModel)DataContext).ShowAddFields = true;
        }

        /// <summary>
        /// Added errors increment the count and removed ones decrement it. For example, two failing
        /// fields give 2, and fixing one gives 1. With no DataContext the change is dropped, so the
        /// count can drift from the visible errors.
        /// </summary>
        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }

            // The DataContext must derive from ValidatedViewModel here, but the click handlers
            // cast it to CompressorMeasurementViewModel.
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
        #endregion
    }
}
