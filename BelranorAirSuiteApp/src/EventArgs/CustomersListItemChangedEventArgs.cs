/*
 * Routed event arguments carrying a CustomersListItem, set once in the constructor and read by
 * handlers through the getter-only SelectedCustomer.
 */
using System.Windows;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.EventArgs
{
    public class CustomersListItemChangedEventArgs : RoutedEventArgs
    {
        public CustomersListItem SelectedCustomer { get;}

        public CustomersListItemChangedEventArgs(RoutedEvent routedEvent, CustomersListItem selectedCustomer) : base(routedEvent)
        {
            SelectedCustomer = selectedCustomer;
        }
    }
}
