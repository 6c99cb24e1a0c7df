/*
 * Code-behind that forwards WPF binding validation errors to the DataContext's ValidatedViewModel.
 * InvalidPropertyCount rises by one per error added and falls by one per error removed, so it
 * tracks the errors active in this control.
 */
using Belranor.AirSuite.App.Controls.Library.Compressors;
using Belranor.AirSuite.App.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    /// <summary>
    /// Interaction logic for CompressorSpecsControl.xaml
    /// </summary>
    public partial class CompressorSpecsControl : UserControl
    {
        public CompressorSpecsControl()
        {
            InitializeComponent();
        }

        #region Internal Event Handlers
        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            // Errors arriving while DataContext is null are not counted, and neither are their
            // later removals.
            if (DataContext != null)
            {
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
        }
        #endregion
    }
}
