/*
 * Lets the user add or edit a customer and then leaves the page when they save or cancel. The
 * constructor hands the customer to the view model taken from DataContext and publishes two
 * messenger messages. The Loaded handler then binds the add-site dialog to the view model's nested
 * AddSiteViewModel. The save command is enabled only while the validation-error count and the
 * contacts allow it, and it awaits the save before navigating. Cancel cleans up the view model and
 * navigates without saving.
 */
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Library;
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.LibraryModels;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

namespace Belranor.AirSuite.App.Library
{
	/// <summary> Interaction logic for AddEditCustomerPage.xaml
	/// </summary>
	public partial class AddEditCustomerPage : AirSuitePage
	{
		/// <summary>
		/// Taken from DataContext in the constructor and used by every handler below.
		/// </summary>
		private readonly AddEditCustomerViewModel _vm;
		/// <summary>
		/// Navigation targets supplied by the caller: one after a completed save, the other after
		/// cancel.
		/// </summary>
		private readonly AirSuitePage _saveDestinationPage;
		private readonly AirSuitePage _cancelDestinationPage;

		public AddEditCustomerPage(Customer selectedModel, AirSuitePage saveDestinationPage, AirSuitePage cancelDestinationPage)
		{
			InitializeComponent();
			txtName.Focus();
			// Both messages go through the MvvmLight default messenger, and the string is the
			// token, so only recipients registered with that token receive them. The second one
			// hands over the linked-customer dialog resource.
			GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(TopNavDestination.Library, "SetTopNav");
			GalaSoft.MvvmLight.Messaging.Messenger.Default.Send((CustomDialog)Resources["linkedCustomerDialog"], "SelectCustomerDialog");
			// The cast throws InvalidCastException if DataContext holds another type after
			// InitializeComponent. A null DataContext yields a null _vm, which OnLoaded checks
			// for.
			_vm = (AddEditCustomerViewModel)DataContext;
			_saveDestinationPage = saveDestinationPage;
			_cancelDestinationPage = cancelDestinationPage;
			_vm.SetCustomer(selectedModel);
			Loaded += OnLoaded;
		}

		/// <summary>
		/// The dialog lives in Resources, so its DataContext is set here explicitly to the view
		/// model's AddSiteViewModel.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
		{
			if (_vm == null)
			{
				return;
			}

			var dialog = (CustomDialog)Resources["AddSiteDialog"];

			if (dialog != null)
			{
				dialog.DataContext = _vm.AddSiteViewModel;
			}
		}

		/// <summary>
		/// Add mode: starts from a new, empty Customer.
		/// </summary>
		public AddEditCustomerPage(AirSuitePage saveDestinationPage, AirSuitePage cancelDestinationPage)
			: this(new Customer(), saveDestinationPage: saveDestinationPage, cancelDestinationPage: cancelDestinationPage) { }

		/// <summary>
		/// Leaves without saving; the view model is cleaned up before navigating to the cancel
		/// destination.
		/// </summary>
		private async void Button_Click(object sender, RoutedEventArgs e)
		{
			_vm.Cleanup();
			NavigationService.GetNavigationService(this).Navigate(_cancelDestinationPage);
		}

		private async void lstCustomers_SelectedCustomerConfirmed(object sender, RoutedEventArgs e)
		{
			// Assumes the routed event carries CustomersListItemChangedEventArgs. A null selection
			// returns early and leaves the dialog open.
			var customersDialogEventArgs = (CustomersListItemChangedEventArgs)e;

			if (customersDialogEventArgs.SelectedCustomer == null)
			{
				return;
			}

			// Add selected customer to linked customers
			await _vm.AddLinkedCustomerAsync(customersDialogEventArgs.SelectedCustomer);

			// Close dialog
			await _vm.CloseDialog();
		}

		#region Validation

		/// <summary>
		/// Keeps a running count of binding errors. Each Added event increments
		/// InvalidPropertyCount and each removal decrements it, so two errors added and one cleared
		/// leaves 1.
		/// </summary>
		private void Validation_Error(object sender, ValidationErrorEventArgs e)
		{
			// Bail out to prevent exceptions
			if (DataContext == null)
			{
				return;
			}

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

		#endregion Validation

		private async void SaveCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			await _vm.SaveCustomerAsync();
			// Navigation happens only after SaveCustomerAsync completes; if the page has no
			// navigation service, the save still runs but nothing navigates.
			NavigationService.GetNavigationService(this)?.Navigate(_saveDestinationPage);
		}

		private void SaveCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// An empty Contacts list passes All, so only the view model's own validity matters
			// then. Setting Handled stops the query from routing further up.
			e.CanExecute = _vm != null &&
						   _vm.IsValid &&
						   _vm.Contacts.All(x => x.IsValid);
			e.Handled = true;
		}

		private async void AddSiteDialog_OnSaveSite(object sender, RoutedEventArgs e)
		{
			// Refresh sites
			await _vm.GetSitesAsync();

			// Ensure site exists
			_vm.SetRequiresNewSite();

			// Close dialog
			await _vm.CloseDialogAsync();
		}

		private async void AddSiteDialog_OnCancelSite(object sender, RoutedEventArgs e)
		{
			await _vm.CloseDialogAsync();
		}
	}
}
