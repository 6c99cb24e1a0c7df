/*
 * Code-behind for a compressor control view: once it loads, it takes its view model from
 * DataContext and forwards the color, remove and copy clicks to it, while validation errors adjust
 * the model's invalid-property count.
 */
using Belranor.AirSuite.App.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Simulators.Controls.Types
{
    /// <summary>
    /// Interaction logic for CompressorControlControl.xaml
    /// </summary>
    public partial class CompressorControlControl : UserControl
    {
        private CompressorControlViewModel _vm;

        public CompressorControlControl()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Captured once at Loaded, so the click handlers keep this model even if DataContext
            // changes later.
            _vm = (CompressorControlViewModel) DataContext;
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            // DataContext is read fresh here, unlike in the click handlers.
            var vm = DataContext as ValidatedViewModel2;

            if (vm != null)
            {
                if (e.Action == ValidationErrorEventAction.Added)
                    vm.InvalidPropertyCount++;
                else
                    vm.InvalidPropertyCount--;
            }
            // Marking the event handled stops it from reaching handlers on enclosing elements.
            e.Handled = true;
        }


        private void btnColorSelector_Click(object sender, RoutedEventArgs e)
        {
            _vm.ChangeColor();
        }

        private void btnRemoveItem_Click(object sender, RoutedEventArgs e)
        {
            _vm.RemoveControl();
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            _vm.CopyControl();
        }
    }
}
