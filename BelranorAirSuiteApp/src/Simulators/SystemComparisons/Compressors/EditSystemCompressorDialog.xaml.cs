/*
 * Code-behind for a dialog that forwards type and control-type selection changes from its
 * compressor controls to the EditSystemCompressorViewModel. It takes that view model from its
 * DataContext once the dialog has loaded. Before Loaded runs the reference is null, and the
 * null-conditional calls quietly drop any events.
 */
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.EventArgs;
using System.Windows;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Compressors
{
    public partial class EditSystemCompressorDialog : CustomDialog
	{
        private EditSystemCompressorViewModel _vm;
        public EditSystemCompressorDialog()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            _vm = (EditSystemCompressorViewModel)DataContext;
        }

        private void CompressorCoreControl_SelectedTypeChanged(object sender, RoutedEventArgs e)
        {
            // The routed args are cast to the type the core control raises, so args of any other
            // type would throw an InvalidCastException.
            _vm?.ChangeType(((CompressorTypeChangedEventArgs)e).SelectedType);
        }

        private void CompressorControlTypeControl_OnSelectedControlTypeChanged(object sender, RoutedEventArgs e)
        {
            _vm?.ChangeControlType(((CompressorControlTypeChangedEventArgs)e).SelectedControlType);
        }

        private void CompressorControlTypeControl_OnViewCagiCurve(object sender, RoutedEventArgs e)
        {
        }

        private void CompressorControlTypeControl_ShowPartLoad(object sender, RoutedEventArgs e)
        {
        }
    }
}
