/*
 * Code-behind for the core compressor view; it tallies binding validation errors into the bound
 * ValidatedViewModel's InvalidPropertyCount.
 */
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    public partial class CompressorViewCoreControl : UserControl
    {
        public CompressorViewCoreControl()
        {
            InitializeComponent();
        }

        void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            // Skips counting when no view model is bound yet, since the cast below needs one.
            if (this.DataContext == null) return;
            var viewModel = (ValidatedViewModel)this.DataContext;

            // Added raises the count and Removed lowers it; three errors raised then all cleared
            // returns it to 0.
            if (e.Action == ValidationErrorEventAction.Added)
                viewModel.InvalidPropertyCount++;
            else
                viewModel.InvalidPropertyCount--;
        }
    }
}
