/*
 * Code-behind for the centrifugal compressor specs form that mirrors WPF validation errors into
 * the view model's InvalidPropertyCount so the view model can tell whether any input is invalid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    /// <summary>
    /// Interaction logic for CompressorCentrifugeSpecsControl.xaml
    /// </summary>
    public partial class CompressorCentrifugeSpecsControl : UserControl
    {
        public CompressorCentrifugeSpecsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The count moves one step per notification, up for Added and down otherwise. A change
        /// reported while DataContext is null is lost, so the count can drift from the true error
        /// total.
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
