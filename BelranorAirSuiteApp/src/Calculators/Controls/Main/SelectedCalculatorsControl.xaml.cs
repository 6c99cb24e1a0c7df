/*
 * A list of selected calculators that turns ListView selection changes and item removals into
 * bubbling routed events. Each event carries CalculatorChangedEventArgs holding the affected
 * calculator.
 */
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.Service.Models.Calculators;

namespace Belranor.AirSuite.App.Calculators.Controls.Main
{
	public partial class SelectedCalculatorsControl : UserControl
	{
		/// <summary>
		/// Using nameof ties the registered name to the CLR event that wraps it.
		/// </summary>
		public static readonly RoutedEvent SelectionChanged = EventManager.RegisterRoutedEvent(
			nameof(SelectedCalculatorChanged),
			RoutingStrategy.Bubble,
			typeof(RoutedEventHandler),
			typeof(SelectedCalculatorsControl));

		public static readonly RoutedEvent Removed = EventManager.RegisterRoutedEvent(
			nameof(CalculatorRemoved),
			RoutingStrategy.Bubble,
			typeof(RoutedEventHandler),
			typeof(SelectedCalculatorsControl));

		public SelectedCalculatorsControl()
		{
			// Subscribing after InitializeComponent, once ListViewCalculators exists, lets
			// removals from the items collection be detected and reported.
			InitializeComponent();
			((INotifyCollectionChanged)ListViewCalculators.Items).CollectionChanged += ListViewCalculators_CollectionChanged;
		}

		public event RoutedEventHandler SelectedCalculatorChanged
		{
			add => AddHandler(SelectionChanged, value);
			remove => RemoveHandler(SelectionChanged, value);
		}

		public event RoutedEventHandler CalculatorRemoved
		{
			add => AddHandler(Removed, value);
			remove => RemoveHandler(Removed, value);
		}

		private void ListViewCalculators_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Clearing the selection, for example by deselecting the only selected item, sends an
			// EmptyCalculator rather than null. This handler therefore always passes a calculator.
			var calculator = e.AddedItems.Count != 0
				? (ICalculator)e.AddedItems[0]
				: EmptyCalculator.Create();
			var eventArgs = new CalculatorChangedEventArgs(SelectionChanged, calculator);
			RaiseEvent(eventArgs);
		}

		private void ListViewCalculators_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Only Remove actions are reported. Adds, replacements and Reset, which is what Clear
			// produces, raise no CalculatorRemoved event.
			if (e.Action != NotifyCollectionChangedAction.Remove || e.OldItems.Count == 0)
			{
				return;
			}

			// Only the first removed item is reported. A removal of several items raises a single
			// event.
			var removedCalculator = (ICalculator)e.OldItems[0];
			var eventArgs = new CalculatorChangedEventArgs(Removed, removedCalculator);
			RaiseEvent(eventArgs);
		}
	}
}
