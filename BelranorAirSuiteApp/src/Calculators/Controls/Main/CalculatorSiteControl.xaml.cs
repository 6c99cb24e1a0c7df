/*
 * Code-behind for the site picker. It connects the select-site dialog resource to the view-model's
 * SelectSiteViewModel once the control has loaded. On save, it stores the chosen site in the
 * view-model, raises a bubbling SelectedSiteChanged event carrying that site, and then closes the
 * dialog. Cancel only closes the dialog.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.Calculators.Controls.Main
{
	public partial class CalculatorSiteControl : UserControl
	{
		/// <summary>
		/// Registered under the same name as the CLR event below. It bubbles, so ancestors can
		/// handle it.
		/// </summary>
		public static readonly RoutedEvent SelectionChanged = EventManager.RegisterRoutedEvent(
			name: "SelectedSiteChanged",
			routingStrategy: RoutingStrategy.Bubble,
			handlerType: typeof(RoutedEventHandler),
			ownerType: typeof(CalculatorSiteControl));

		private CalculatorSiteViewModel _vm;

		public CalculatorSiteControl()
		{
			InitializeComponent();
			Loaded += OnLoaded;
		}

		public event RoutedEventHandler SelectedSiteChanged
		{
			add => AddHandler(SelectionChanged, value);
			remove => RemoveHandler(SelectionChanged, value);
		}

		private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
		{
			var selectSiteDialog = (CustomDialog)Resources["SelectSiteDialog"];
			// The DataContext is read at Loaded rather than in the constructor because the
			// inherited DataContext is available by then. The cast requires a
			// CalculatorSiteViewModel.
			_vm = (CalculatorSiteViewModel)DataContext;
			selectSiteDialog.DataContext = _vm.SelectSiteViewModel;
		}

		private async void SelectSiteDialog_OnSaveSite(object sender, RoutedEventArgs e)
		{
			var selectedSite = ((SiteChangedEventArgs)e).SelectedSite;

			// With no site chosen, the method returns before closing, so the dialog stays open.
			if (selectedSite == null)
			{
				return;
			}

			// The view-model is updated before the event is raised, so handlers already see the
			// new SiteName and the new calculator site.
			_vm.SetSelectedSite(selectedSite);
			var eventArgs = new SiteChangedEventArgs(SelectionChanged, selectedSite);
			RaiseEvent(eventArgs);

			await _vm.CloseDialogAsync();
		}

		private async void SelectSiteDialog_OnCancelSite(object sender, RoutedEventArgs e)
		{
			await _vm.CloseDialogAsync();
		}
	}
}
