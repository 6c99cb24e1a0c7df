/*
 * Code-behind for a customer contact item; it mirrors binding validation errors into the bound
 * ValidatedViewModel's InvalidPropertyCount as they are added or removed.
 */
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    public partial class CustomerContactItemControl : UserControl
    {
        public CustomerContactItemControl()
        {
            InitializeComponent();
        }

        void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            // Without a bound view model there is no count to update, so nothing happens.
            if (this.DataContext == null) return;
            var viewModel = (ValidatedViewModel)this.DataContext;

            // Added adds one and Removed subtracts one, so one error raised and then cleared
            // leaves 0.
            if (e.Action == ValidationErrorEventAction.Added)
                viewModel.InvalidPropertyCount++;
            else
                viewModel.InvalidPropertyCount--;
        }
    }
}
