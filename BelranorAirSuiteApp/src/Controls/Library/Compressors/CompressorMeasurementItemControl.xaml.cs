/*
 * Code-behind for a single compressor measurement item that keeps the bound ValidatedViewModel's
 * InvalidPropertyCount equal to its open binding validation errors.
 */
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    public partial class CompressorMeasurementItemControl : UserControl
    {
        public CompressorMeasurementItemControl()
        {
            InitializeComponent();
        }

        void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            // A null DataContext leaves nothing to count against, so the event is ignored.
            if (this.DataContext == null) return;
            var viewModel = (ValidatedViewModel)this.DataContext;

            // Each Removed undoes an earlier Added, so the count returns to 0 once every error has
            // cleared.
            if (e.Action == ValidationErrorEventAction.Added)
                viewModel.InvalidPropertyCount++;
            else
                viewModel.InvalidPropertyCount--;
        }
    }
}
