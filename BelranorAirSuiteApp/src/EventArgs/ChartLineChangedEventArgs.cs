/*
 * Routed event arguments carrying the report chart line passed to the constructor, exposed
 * read-only through ChangedLine to handlers of the routed event.
 */
using System.Windows;
using Belranor.AirSuite.Core.Interfaces;


namespace Belranor.AirSuite.App.EventArgs
{
    public class ChartLineChangedEventArgs : RoutedEventArgs
    {
        public IReportChartLine ChangedLine { get; }

        public ChartLineChangedEventArgs(RoutedEvent routedEvent, IReportChartLine selectedLine) : base(routedEvent)
        {
            ChangedLine = selectedLine;
        }
    }
}
