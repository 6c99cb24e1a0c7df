/*
 * Code-behind for a panel whose buttons each create one kind of simulator through the view model
 * taken from DataContext. Each button then raises the bubbling Add routed event, carrying the new
 * simulator view model so that an ancestor element can receive it.
 */
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.Service.Models.Simulators;

namespace Belranor.AirSuite.App.Simulators.Controls.Main
{
  /// <summary>
  /// Interaction logic for AddSimulatorControl.xaml
  /// </summary>
  public partial class AddSimulatorControl : UserControl
  {
    /// <summary>
    /// The event is registered under the name AddSimulator and bubbles up from this control, so a
    /// parent can handle it without holding a reference to the control.
    /// </summary>
    public static readonly RoutedEvent Add =
      EventManager.RegisterRoutedEvent(nameof(AddSimulator), RoutingStrategy.Bubble,
    typeof(RoutedEventHandler), typeof(AddSimulatorControl));

    public event RoutedEventHandler AddSimulator
    {
      add { AddHandler(Add, value); }
      remove { RemoveHandler(Add, value); }
    }
    
    private AddSimulatorViewModel _vm;

    public AddSimulatorControl()
    {
      InitializeComponent();

      Loaded += OnLoaded;
    }

    private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
    {
      // DataContext is read once, on Loaded. It must be an AddSimulatorViewModel or the cast
      // throws, and a later DataContext change is not picked up.
      _vm = (AddSimulatorViewModel)DataContext;
    }

    private async void ButtonAddSimulatorControlsComparison_OnClick(object sender, RoutedEventArgs e)
    {
      // Because the handler is async void, the event is raised only after creation completes, and
      // an exception from creation is not returned to the caller.
      var simulator = await _vm.InitializeSimulator<ControlsComparison>();
      var eventArgs = new SimulatorChangedEventArgs(Add, simulator);

      RaiseEvent(eventArgs);
    }

    private async void ButtonAddSimulatorBasicComparison_OnClick(object sender, RoutedEventArgs e)
    {
      var simulator = await _vm.InitializeSimulator<BasicComparison>();
      var eventArgs = new SimulatorChangedEventArgs(Add, simulator);

      RaiseEvent(eventArgs);
    }

    private async void ButtonAddSimulatorSystemComparison_OnClick(object sender, RoutedEventArgs e)
    {
      var simulator = await _vm.InitializeSimulator<SystemComparison>();
      var eventArgs = new SimulatorChangedEventArgs(Add, simulator);

      RaiseEvent(eventArgs);
    }
  }
}
