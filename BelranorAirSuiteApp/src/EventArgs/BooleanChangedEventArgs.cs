/*
 * Routed event arguments that carry one boolean, fixed at construction, alongside the routed event
 * passed to the base class.
 */
using System.Windows;

namespace Belranor.AirSuite.App.EventArgs
{
    public class BooleanChangedEventArgs : RoutedEventArgs
    {
        public bool ChangedBool { get; }

        public BooleanChangedEventArgs(RoutedEvent routedEvent, bool changedValue) : base(routedEvent)
        {
            ChangedBool = changedValue;
        }
    }
}
