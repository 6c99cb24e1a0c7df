/*
 * Gives pages one bubbling routed event, so a page-change request raised inside a page travels up
 * to its ancestor elements.
 */
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Controls
{
    public class AirSuitePage : Page
    {
        public static readonly RoutedEvent NavigateTo =
            EventManager.RegisterRoutedEvent("OnPageChange", RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(AirSuitePage));

        // Provide CLR accessors for the event

        public event RoutedEventHandler OnPageChange
        {
            // Subscribers attach to the shared static routed event rather than to a private
            // delegate field.
            add => AddHandler(NavigateTo, value);
            remove => RemoveHandler(NavigateTo, value);
        }
    }
}
