/*
 * Keeps the bound view model's count of invalid inputs in step with validation errors raised
 * inside this control, ignoring them while no data context is set.
 */
using System.Windows.Controls;
using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Controls.Audits
{
    public partial class CompressorDataFilesControl : UserControl
    {
        public CompressorDataFilesControl() => InitializeComponent();

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (DataContext == null) return;
            var dataContext = (ValidatedViewModel)DataContext;
            // Any action other than Added (that is, Removed) lowers the count, so each error adds
            // one and its clearing takes one away.
            if (e.Action == ValidationErrorEventAction.Added)
            {
                dataContext.InvalidPropertyCount++;
            }
            else
            {
                dataContext.InvalidPropertyCount--;
            }
        }
    }
}
