/*
 * Code-behind that turns interactions with the customer list into two bubbling routed events for
 * parent views. A "changed" event fires when a row becomes selected. A "confirmed" event fires on
 * a double-click or on a row's Edit or View button. Each event carries the customer in a
 * CustomersListItemChangedEventArgs, so handlers typed as RoutedEventHandler must cast the args to
 * read it. Double-click takes the customer from the CustomerListViewModel DataContext, while the
 * buttons take it from their own DataContext, the bound row.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.App.Library;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.Controls.Library
{
    /// <summary>
    ///     Interaction logic for CustomerListControl.xaml
    /// </summary>
    public partial class CustomerListControl
    {
        /// <summary>
        /// The registered name is SelectedCustomerChanged, the same as the CLR event wrapper below,
        /// not the field name.
        /// </summary>
        public static readonly RoutedEvent SelectionChanged = EventManager.RegisterRoutedEvent(
            "SelectedCustomerChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CustomerListControl));

        public static readonly RoutedEvent SelectionConfirmed = EventManager.RegisterRoutedEvent(
            "SelectedCustomerConfirmed", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
            typeof(CustomerListControl));

        public CustomerListControl()
        {
            InitializeComponent();
        }

        public event RoutedEventHandler SelectedCustomerChanged
        {
            add => AddHandler(SelectionChanged, value);
            remove => RemoveHandler(SelectionChanged, value);
        }

        public event RoutedEventHandler SelectedCustomerConfirmed
        {
            add => AddHandler(SelectionConfirmed, value);
            remove => RemoveHandler(SelectionConfirmed, value);
        }

        private void lstCustomers_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The cast throws if DataContext is some other type, and a null DataContext fails when
            // SelectedCustomer is read.
            var args = new CustomersListItemChangedEventArgs(SelectionConfirmed,
                ((CustomerListViewModel) DataContext).SelectedCustomer);
            RaiseEvent(args);
        }

        private void lstCustomers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing or deselecting alone adds no items, so no event fires. If several items are
            // added, only the first is reported.
            if (e.AddedItems.Count <= 0)
            {
                return;
            }

            var customer = (CustomersListItem) e.AddedItems[0];
            var args = new CustomersListItemChangedEventArgs(SelectionChanged, customer);
            RaiseEvent(args);
        }

        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            // If the sender is not a Button, or its row is not a CustomersListItem, customer is
            // null and the event is still raised with null.
            var button = sender as Button;
            var customer = button?.DataContext as CustomersListItem;

            var args = new CustomersListItemChangedEventArgs(SelectionConfirmed, customer);
            RaiseEvent(args);
        }

        private void ButtonView_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var customer = button?.DataContext as CustomersListItem;

            // This raises the same event as Edit, so listeners cannot tell a View click from an
            // Edit click.
            var args = new CustomersListItemChangedEventArgs(SelectionConfirmed, customer);
            RaiseEvent(args);
        }
    }
}
