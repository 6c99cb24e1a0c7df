/*
 * Routed event arguments carrying a report template view model and an IsAdded flag, so a single
 * event can signal either adding or removing a selection.
 */
using System.Windows;
using Belranor.AirSuite.App.Reports;

namespace Belranor.AirSuite.App.EventArgs
{
    public class ReportSelectionChangedEventArgs : RoutedEventArgs
    {
        private readonly IReportTemplateViewModel _selectedReport;

        public IReportTemplateViewModel SelectedReport => _selectedReport;
        /// <summary>
        /// Unlike SelectedReport, this flag stays writable.
        /// </summary>
        public bool IsAdded { get; set; }

        public ReportSelectionChangedEventArgs(RoutedEvent routedEvent, IReportTemplateViewModel selectedReport, bool isAdded) : base(routedEvent)
        {
            _selectedReport = selectedReport;

            IsAdded = isAdded;
        }
    }
}
