/*
 * Keeps the data context's invalid-property count in step with WPF validation errors raised in
 * this control, counting up when one is added and down when one is removed.
 */
using Belranor.AirSuite.App.ViewModel;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Library.Controls
{
    /// <summary>
    /// Interaction logic for SiteConditionsControl.xaml
    /// </summary>
    public partial class SiteConditionsControl : UserControl
    {
        public SiteConditionsControl()
        {
            InitializeComponent();
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (DataContext == null)
                return;

            // A data context of any other type makes this cast throw InvalidCastException.
            var viewModel = (ValidatedViewModel)DataContext;

            // Track the number of validation errors
            if (e.Action == ValidationErrorEventAction.Added)
                viewModel.InvalidPropertyCount++;
            else
                viewModel.InvalidPropertyCount--;
        }
    }
}
