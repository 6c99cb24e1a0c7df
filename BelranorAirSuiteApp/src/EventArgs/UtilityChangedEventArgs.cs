/*
 * Routed event arguments carrying a selected utility, stored in a get-only auto-property that the
 * constructor sets once.
 */
using System.Windows;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.EventArgs
{
    class UtilityChangedEventArgs : RoutedEventArgs
    {
        public Utility SelectedUtility { get; }

        public UtilityChangedEventArgs(RoutedEvent routedEvent, Utility selectedUtility) : base(routedEvent)
        {
            SelectedUtility = selectedUtility;
        }
    }
}
