/*
 * Turns the list view's selection changes into a bubbling SelectedSimulatorChanged event carrying
 * a simulator view model, so ancestors can follow the selection without binding to the list.
 */
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Simulators.Interfaces;
using Belranor.AirSuite.Service.Models.Simulators;

namespace Belranor.AirSuite.App.Simulators.Controls.Main
{
  /// <summary>
  /// Lists the project's simulators. Raises SelectedSimulatorChanged with an
  /// EmptySimulatorViewModel when the selection is cleared, so handlers never get null.
  /// </summary>
  public partial class SelectedSimulatorsControl : UserControl
  {
    public static readonly RoutedEvent SelectionChanged = EventManager.RegisterRoutedEvent(
      nameof(SelectedSimulatorChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SelectedSimulatorsControl));

    public SelectedSimulatorsControl()
    {
      InitializeComponent();
    }

    public event RoutedEventHandler SelectedSimulatorChanged
    {
      add { AddHandler(SelectionChanged, value); }
      remove { RemoveHandler(SelectionChanged, value); }
    }

    private void ListViewSimulators_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Only the first added item is reported, and an empty AddedItems means the selection was
      // cleared. Added items must implement ISimulatorViewModel or the cast throws.
      var simulator = e.AddedItems.Count != 0
        ? (ISimulatorViewModel)e.AddedItems[0]
        : EmptySimulatorViewModel.Create();
      RaiseEvent(new SimulatorChangedEventArgs(SelectionChanged, simulator));
    }
  }
}
