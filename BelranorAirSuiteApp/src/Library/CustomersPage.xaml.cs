/*
 * Code-behind for the customer list page. It takes its CustomersViewModel from DataContext and
 * forwards list selection changes to it. A confirmed selection or the summary Edit button loads
 * the customer's full details through the view model and then navigates to AddEditCustomerPage.
 * Delete is handed to the view model, which runs its own dialogs.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.Library
{
    public partial class CustomersPage : AirSuitePage
    {
        private readonly CustomersViewModel _vm;

        public CustomersPage()
        {
            InitializeComponent();
            // The cast runs after InitializeComponent so that any DataContext set by the markup is
            // already in place. A DataContext of another type makes the cast throw, and a null one
            // leaves _vm null.
            _vm = (CustomersViewModel) DataContext;
        }
        
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A fresh page instance is passed in both arguments of the two-argument overload,
            // which gets no customer, unlike the call in NavigateToAddEditCustomerPage.
            var homePage = new CustomersPage();
            NavigationService.Navigate(new AddEditCustomerPage(homePage, homePage ));
        }

        private async void lstCustomers_SelectedCustomerConfirmed(object sender, RoutedEventArgs e)
        {
            // The hard cast throws if the routed event arrives with any other args type.
            var args = (CustomersListItemChangedEventArgs) e;

            var customer = args.SelectedCustomer;
            
            // Customers flagged BelranorAdded are never opened for editing on confirm; a null
            // selection is ignored too.
            if (customer == null || customer.BelranorAdded) 
                return;

            await NavigateToAddEditCustomerPage(customer);

        }

        private async void lstCustomers_SelectedCustomerChanged(object sender, RoutedEventArgs e)
        {
            var args = (CustomersListItemChangedEventArgs) e;
            
            // The null check matters because SelectedCustomerChanged reads ContactCount with no
            // null check of its own.
            if(args.SelectedCustomer == null)
                return;
            
            await _vm.SelectedCustomerChanged(args.SelectedCustomer);
        }

        private async void ButtonSummaryEdit_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.SelectedCustomer == null)
                return;

            await NavigateToAddEditCustomerPage(_vm.SelectedCustomer);
        }

        private async Task NavigateToAddEditCustomerPage(CustomersListItem customer)
        {
            var destination = new CustomersPage();
            // The list item only supplies the Id; the full Customer is fetched before navigating.
            var c = await _vm.LoadLibraryCustomerDetailsAsync(customer.Id);
            // If the page is not hosted in a navigation container, NavigationService is null and
            // nothing happens, although the details load has already run.
            NavigationService?.Navigate(new AddEditCustomerPage(c, destination, destination));
        }

        private async void ButtonSummaryDelete_Click(object sender, RoutedEventArgs e)
        {
            await _vm.DeleteCustomerAsync();
        }

        private void ButtonSummaryView_Click(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
