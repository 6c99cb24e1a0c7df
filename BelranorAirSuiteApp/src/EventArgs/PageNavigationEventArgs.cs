/*
 * Routed event arguments naming the page to navigate to; handlers read Destination as the event
 * routes, and it cannot change after construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.EventArgs
{
    public class PageNavigationEventArgs : RoutedEventArgs
    {
        private readonly Page _destinationPage;

        public Page Destination => _destinationPage;

        public PageNavigationEventArgs(RoutedEvent routedEvent, Page destination) : base(routedEvent)
        {
            _destinationPage = destination;
        }
    }
}
