/*
 * Code-behind that mirrors the WPF validation errors reaching its handler into the
 * InvalidPropertyCount of the ValidatedViewModel bound as DataContext.
 */
using System.Windows.Controls;

using Belranor.AirSuite.App.ViewModel;


namespace Belranor.AirSuite.App.Simulators.SystemComparisons.SequenceModes
{
    public partial class MachineOrderModeControl : UserControl
    {
        public MachineOrderModeControl()
        {
            this.InitializeComponent();
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }

            ValidatedViewModel viewModel = (ValidatedViewModel)DataContext;

            // An Added action increments the count and a Removed action decrements it, so each
            // error counts once while it is active.
            if (e.Action == ValidationErrorEventAction.Added)
            {
                viewModel.InvalidPropertyCount++;
            }
            else
            {
                viewModel.InvalidPropertyCount--;
            }
        }
    }
}
