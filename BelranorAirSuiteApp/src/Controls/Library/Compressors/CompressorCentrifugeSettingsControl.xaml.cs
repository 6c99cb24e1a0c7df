/*
 * Code-behind for the centrifugal compressor settings form whose only logic keeps the view model's
 * InvalidPropertyCount in step with WPF validation errors as they appear and clear.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    /// <summary>
    /// Interaction logic for CompressorCentrifugeSettingsControl.xaml
    /// </summary>
    public partial class CompressorCentrifugeSettingsControl : UserControl
    {
        public CompressorCentrifugeSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Added raises the count and every other action lowers it: two fields turning invalid give
        /// 2, and fixing one gives 1. Errors that arrive while DataContext is null are dropped and
        /// never replayed.
        /// </summary>
        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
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
    }
}
