/*
 * Relays a chart line selector's save and cancel notifications outward as this dialog's own
 * bubbling routed events, SaveLineDialog and CancelLineDialog, so a host listens on the dialog
 * rather than on the inner control. Save carries the edited line in a ChartLineChangedEventArgs,
 * while cancel carries no data.
 */
using System.Windows;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.App.Simulators.Dialogs
{
    /// <summary>
    /// Interaction logic for SelectLineConfigDialog.xaml
    /// </summary>
    public partial class SelectLineConfigDialog 
    {
        public SelectLineConfigDialog()
        {
            InitializeComponent();
        }
        public static readonly RoutedEvent Cancel = EventManager.RegisterRoutedEvent("CancelLineDialog", 
        RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SelectLineConfigDialog));
    
        public event RoutedEventHandler CancelLineDialog
        {
            add => AddHandler(Cancel, value);
            remove => RemoveHandler(Cancel, value);
        }
        // save event
        public static readonly RoutedEvent Save = EventManager.RegisterRoutedEvent("SaveLineDialog", 
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SelectLineConfigDialog));

        // Provide CLR accessors for the event
        public event RoutedEventHandler SaveLineDialog
        {
            add => AddHandler(Save, value);
            remove => RemoveHandler(Save, value);
        }

        /// <summary>
        /// Expects e to be a ChartLineChangedEventArgs; any other argument type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        private void chartSelector_SaveLineSettings(object sender, RoutedEventArgs e)
        {
            IReportChartLine line = ((ChartLineChangedEventArgs)e).ChangedLine;
            // A fresh args object is raised so the event travels under this dialog's Save identity
            // and starts routing from this dialog.
            RaiseEvent(new ChartLineChangedEventArgs(Save, line));
        }

        private void chartSelector_CancelLineSettings(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(Cancel));
        }
    }
}
