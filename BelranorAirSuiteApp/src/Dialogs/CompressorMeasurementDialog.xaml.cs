/*
 * Wraps a compressor measurement control in a MahApps custom dialog. The control's save and cancel
 * events are raised again as the dialog's own bubbling routed events, so owners can subscribe on
 * the dialog through SaveLoadData and CancelLoadData.
 */
using System.Windows;
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.Dialogs
{
    public partial class CompressorMeasurementDialog : CustomDialog
    {
        /// <summary>
        /// Registered under the same names as the CLR events below, which add and remove handlers
        /// on these routed events.
        /// </summary>
        public static readonly RoutedEvent Cancel = EventManager.RegisterRoutedEvent("CancelLoadData",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorMeasurementDialog));

        public static readonly RoutedEvent Save = EventManager.RegisterRoutedEvent("SaveLoadData",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorMeasurementDialog));

        public CompressorMeasurementDialog()
        {
            InitializeComponent();
        }

        public event RoutedEventHandler CancelLoadData
        {
            add => AddHandler(Cancel, value);
            remove => RemoveHandler(Cancel, value);
        }

        public event RoutedEventHandler SaveLoadData
        {
            add => AddHandler(Save, value);
            remove => RemoveHandler(Save, value);
        }

        private void CompressorMeasurementControl_SaveLoadData(object sender, RoutedEventArgs e)
        {
            // RaiseEvent sets the dialog itself as the source, so outside handlers see the dialog
            // and not the inner control.
            RaiseEvent(new RoutedEventArgs(Save));
        }

        private void CompressorMeasurementControl_CancelLoadData(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(Cancel));
        }
    }
}
