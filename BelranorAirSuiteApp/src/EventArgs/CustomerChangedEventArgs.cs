/*
 * Routed event arguments that carry the selected customer to handlers as the event routes; the
 * customer is fixed once constructed and cannot be replaced.
 */
using Belranor.AirSuite.Core.LibraryModels;
using System.Windows;

namespace Belranor.AirSuite.App.EventArgs
{
    public class CustomerChangedEventArgs : RoutedEventArgs
    {
        private readonly Customer _selectedCustomer;

        public Customer SelectedCustomer => _selectedCustomer;

        public CustomerChangedEventArgs(RoutedEvent routedEvent, Customer selectedCustomer) : base(routedEvent)
        {
            _selectedCustomer = selectedCustomer;
        }
    }
}
