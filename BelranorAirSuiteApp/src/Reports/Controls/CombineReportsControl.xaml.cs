/*
 * Lists the combined report's sections with a remove button for each one. The button's DataContext
 * is the section it belongs to, and the click is reported upward as a bubbling routed event
 * carrying that section.
 */
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.App.Reports.Controls
{
    /// <summary>
    /// The sections of the combined report, in report order; removing one raises SectionRemoved.
    /// </summary>
    public partial class CombineReportsControl : UserControl
    {
        /// <summary>
        /// The field is named Removed, but it registers under the name SectionRemoved, matching the
        /// CLR event below.
        /// </summary>
        public static readonly RoutedEvent Removed = EventManager.RegisterRoutedEvent(nameof(SectionRemoved),
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CombineReportsControl));

        public CombineReportsControl()
        {
            InitializeComponent();
        }

        public event RoutedEventHandler SectionRemoved
        {
            add => AddHandler(Removed, value);
            remove => RemoveHandler(Removed, value);
        }

        private void ButtonRemoveSection_Click(object sender, RoutedEventArgs e)
        {
            // The cast assumes each remove button sits in a row whose DataContext is an
            // IReportSection.
            var section = (IReportSection)((Button)sender).DataContext;
            RaiseEvent(new CombinedReportChangedEventArgs(Removed, section, false));
        }
    }
}
