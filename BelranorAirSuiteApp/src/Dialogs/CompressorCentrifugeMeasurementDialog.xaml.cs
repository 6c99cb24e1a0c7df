/*
 * Forwards the save and cancel events of the embedded measurement control as this dialog's own
 * bubbling routed events, so code that holds the dialog can react to them.
 */
using MahApps.Metro.Controls.Dialogs;
using System.Windows;

namespace Belranor.AirSuite.App.Dialogs
{
    /// <summary>
    /// Interaction logic for CompressorCentrifugeMeasurementDialog.xaml
    /// </summary>
    public partial class CompressorCentrifugeMeasurementDialog : CustomDialog
    {
        /// <summary>
        /// The field is named Cancel but registers the routed event as "CancelLoadData"; the event
        /// wrapper below attaches and removes handlers through this identifier.
        /// </summary>
        public static readonly RoutedEvent Cancel = EventManager.RegisterRoutedEvent("CancelLoadData",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorCentrifugeMeasurementDialog));
        public event RoutedEventHandler CancelLoadData
        {
            add => AddHandler(Cancel, value);
            remove => RemoveHandler(Cancel, value);
        }

        public static readonly RoutedEvent Save = EventManager.RegisterRoutedEvent("SaveLoadData",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorCentrifugeMeasurementDialog));
        public event RoutedEventHandler SaveLoadData
        {
            add => AddHandler(Save, value);
            remove => RemoveHandler(Save, value);
        }

        public CompressorCentrifugeMeasurementDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raising from the dialog makes it the event source and lets the new event bubble up to
        /// its ancestors.
        /// </summary>
        private void CompressorCentrifugeMeasurementControl_SaveLoadData(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(Save));
        }

        /// <summary>
        /// Same relay as above, for the cancel case.
        /// </summary>
        private void CompressorCentrifugeMeasurementControl_CancelLoadData(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(Cancel));
        }
    }
}
