/*
 * Code-behind for the compressor edit dialog: once it has loaded, it keeps its DataContext as the
 * compressor view model, and the two selection handlers pass the chosen type or control type on to
 * it.
 */
using System.Windows;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Simulators.Controls.Types;

namespace Belranor.AirSuite.App.Simulators.Dialogs
{
  public partial class EditSimulatorCompressorDialog : CustomDialog
  {
    private SimulatorCagiCompressorViewModel _vm;

    public EditSimulatorCompressorDialog()
    {
      InitializeComponent();
      this.Loaded += OnLoaded;
    }

    private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
    {
      // The cast throws if the DataContext is some other type; until Loaded runs, _vm stays null
      // and both handlers below do nothing.
      _vm = (SimulatorCagiCompressorViewModel)DataContext;
    }

    private void CompressorCoreControl_SelectedTypeChanged(object sender, RoutedEventArgs e)
    {
      _vm?.ChangeType(((CompressorTypeChangedEventArgs)e).SelectedType);
    }

    private void CompressorControlTypeControl_SelectedControlTypeChanged(object sender, RoutedEventArgs e)
    {
      _vm?.ChangeControlType(((CompressorControlTypeChangedEventArgs)e).SelectedControlType);
    }
  }
}
