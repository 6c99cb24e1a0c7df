/*
 * Routed event arguments carrying one selected string to handlers; the string is set at
 * construction and is read-only afterwards.
 */
using System.Windows;

namespace Belranor.AirSuite.App.EventArgs
{
    class StringChangedEventArgs : RoutedEventArgs
    {
        private readonly string _selectedString;

        public string SelectedString => _selectedString;

        public StringChangedEventArgs(RoutedEvent routedEvent, string selectedString) : base(routedEvent)
        {
            _selectedString = selectedString;
        }
    }
}
