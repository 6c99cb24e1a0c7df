/*
 * Routed event arguments carrying a report section and an IsAdded flag, so one event can signal
 * either adding or removing that section.
 */
using System.Windows;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.App.EventArgs
{
    public class CombinedReportChangedEventArgs : RoutedEventArgs
    {
        private readonly IReportSection _selectedReport;

        public IReportSection SelectedReport => _selectedReport;
        /// <summary>
        /// Unlike the section, this flag stays writable after construction.
        /// </summary>
        public bool IsAdded { get; set; }

        public CombinedReportChangedEventArgs(RoutedEvent routedEvent, IReportSection selectedReport, bool isAdded) : base(routedEvent)
        {
            _selectedReport = selectedReport;

            IsAdded = isAdded;
        }
    }
}
