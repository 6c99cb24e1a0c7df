/*
 * Turns the buttons of a centrifugal compressor measurement editor into signals for its parents.
 * Save and cancel clicks become bubbling routed events that ancestor elements handle. The add and
 * hide buttons only flip ShowAddFields on the view model held in DataContext. The control stores
 * no measurement data itself, and it leaves saving or discarding to whoever handles the events.
 */
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.Library.Compressors;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    /// <summary>
    /// Interaction logic for CompressorCentrifugeMeasurementControl.xaml
    /// </summary>
    public partial class CompressorCentrifugeMeasurementControl : UserControl
    {
        /// <summary>
        /// Bubble routing lets any ancestor handle a cancel without holding a reference to this
        /// control; the CancelLoadData event below wraps this field through AddHandler and
        /// RemoveHandler.
        /// </summary>
        public static readonly RoutedEvent Cancel = EventManager.RegisterRoutedEvent("CancelLoadData",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorCentrifugeMeasurementControl));

        public static readonly RoutedEvent Save = EventManager.RegisterRoutedEvent("SaveLoadData",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorCentrifugeMeasurementControl));

        public CompressorCentrifugeMeasurementControl()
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

        /// <summary>
        /// The event starts bubbling at this control, and its args carry only the event identity,
        /// with no measurement values attached.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(Save));
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
           RaiseEvent(new RoutedEventArgs(Cancel));
        }

        private void hideAddFields_Click(object sender, RoutedEventArgs e)
        {
            // DataContext must be a CompressorCentrifugeMeasurementViewModel when this button is
            // clicked: the direct cast throws on any other type, and a null context fails when the
            // property is set.
            var viewModel = (CompressorCentrifugeMeasurementViewModel)DataContext;

            viewModel.ShowAddFields = false;
        }

        private void btnAddMeasurement_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = (CompressorCentrifugeMeasurementViewModel)DataContext;

            viewModel.ShowAddFields = true;
        }
    }
}
