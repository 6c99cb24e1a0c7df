/*
 * Routed event arguments carrying a Customer; the constructor stores it in a readonly field that
 * SelectedCustomer returns, so it cannot change afterwards.
 */
using System.Windows;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.EventArgs
{
    public class CustomerProjectChangedEventArgs : RoutedEventArgs
    {
        private readonly Customer _selectedCustomer;

        public Customer SelectedCustomer => _selectedCustomer;

        public CustomerProjectChangedEventArgs(RoutedEvent routedEvent, Customer selectedCustomer) : base(routedEvent)
        {
            _selectedCustomer = selectedCustomer;
        }
    }
}
