/*
 * A user control whose buttons each ask the AddCalculatorViewModel held in its DataContext to
 * initialize a calculator of one fixed type. Every click goes through AddCalculatorAsync, which
 * awaits the view model and then raises a bubbling routed event that carries the new calculator.
 * Ancestor elements handle that event to receive the calculator, and the view model must be
 * captured on Loaded before any click.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.Service.Models.Calculators;

namespace Belranor.AirSuite.App.Calculators.Controls.Main
{
	public partial class AddCalculatorControl : UserControl
	{
		/// <summary>
		/// Registered under the name of the CLR event AddCalculator, with a bubbling strategy, so
		/// any ancestor element can handle it.
		/// </summary>
		public static readonly RoutedEvent Add = EventManager.RegisterRoutedEvent(
			nameof(AddCalculator),
			RoutingStrategy.Bubble,
			typeof(RoutedEventHandler),
			typeof(AddCalculatorControl));

		private AddCalculatorViewModel _vm;

		public AddCalculatorControl()
		{
			InitializeComponent();
			// In WPF, DataContext may still be unset during construction when it is inherited from
			// a parent, so it is read later instead.
			Loaded += OnLoaded;
		}

		/// <summary>
		/// DataContext is read on Loaded, so clicks before the control has loaded would hit a null
		/// _vm.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
		{
			// The direct cast throws InvalidCastException for any other view model type. The field
			// only picks up a new DataContext when Loaded fires again.
			_vm = (AddCalculatorViewModel)DataContext;
		}

		public event RoutedEventHandler AddCalculator
		{
			// These accessors forward to the element's routed-handler store, so handlers attached
			// in XAML and in code share one list.
			add => AddHandler(Add, value);
			remove => RemoveHandler(Add, value);
		}

		/// <summary>
		/// Each button maps one-to-one to a CalculatorTypes value. A new calculator type needs a
		/// button handler here, a branch in ActiveCalculatorViewModel.SetCalculator and a matching
		/// view model.
		/// </summary>
		private async void ButtonAddCalculatorScfmToAcfm_OnClick(object sender, RoutedEventArgs e)
		{
			// Because the handler is async void, an exception from AddCalculatorAsync goes to the
			// dispatcher instead of to a caller.
			await AddCalculatorAsync(CalculatorTypes.ScfmToAcfm);
		}

		private async void ButtonAddCalculatorAcfmToScfm_OnClick(object sender, RoutedEventArgs e)
		{
			await AddCalculatorAsync(CalculatorTypes.AcfmToScfm);
		}

		private async void ButtonAddCalculatorStandardToActualFlow_OnClick(object sender, RoutedEventArgs e)
		{
			await AddCalculatorAsync(CalculatorTypes.StandardToActual);
		}

		private async void ButtonAddCalculatorActualToStandardFlow_OnClick(object sender, RoutedEventArgs e)
		{
			await AddCalculatorAsync(CalculatorTypes.ActualToStandard);
		}

		private async void ButtonAddCalculatorRatedPowerCorrection_OnClick(object sender, RoutedEventArgs e)
		{
			await AddCalculatorAsync(CalculatorTypes.RatedPowerCorrectionAltitude);
		}

		private async void ButtonAddCalculatorMeasuredPowerCorrection_OnClick(object sender, RoutedEventArgs e)
		{
			await AddCalculatorAsync(CalculatorTypes.MeasuredPowerCorrectionAltitude);
		}

		private async void ButtonAddCalculatorStorageSizingKnownVolumeCfm_OnClick(object sender, RoutedEventArgs e)
		{
			await AddCalculatorAsync(CalculatorTypes.StorageSizingKnownVolumneCfm);
		}

		private async void ButtonAddCalculatorStorageSizingKnownFlowCfm_OnClick(object sender, RoutedEventArgs e)
		{
			await AddCalculatorAsync(CalculatorTypes.StorageSizingKnownFlowCfm);
		}

		private async void ButtonAddCalculatorAmbientSaturatedVaporPressure_OnClick(object sender, RoutedEventArgs e)
		{
			await AddCalculatorAsync(CalculatorTypes.AmbientSaturatedVaporPressure);
		}

		private async void ButtonAddCalculatorAmbientAtmosphericPressure_OnClick(object sender, RoutedEventArgs e)
		{
			await AddCalculatorAsync(CalculatorTypes.AmbientAtmosphericPressure);
		}

		private async void ButtonAddCalculatorStorageSizingKnownVolume_OnClick(object sender, RoutedEventArgs e)
		{
			await AddCalculatorAsync(CalculatorTypes.StorageSizingKnownVolume);
		}

		private async void ButtonAddCalculatorStorageSizingKnownFlow_OnClick(object sender, RoutedEventArgs e)
		{
			await AddCalculatorAsync(CalculatorTypes.StorageSizingKnownFlow);
		}

		/// <summary>
		/// The Add event carries whatever InitializeCalculator returns; this method does no null
		/// check.
		/// </summary>
		private async Task AddCalculatorAsync(CalculatorTypes type)
		{
			// Without ConfigureAwait, the continuation resumes on the UI synchronization context,
			// so RaiseEvent runs on the UI thread.
			var calculator = await _vm.InitializeCalculator(type);
			// The args are built with the Add routed event, which tells RaiseEvent which event to
			// route.
			var eventArgs = new CalculatorChangedEventArgs(Add, calculator);
			RaiseEvent(eventArgs);
		}
	}
}
