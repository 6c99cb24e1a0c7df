/*
 * Shows the CAGI curve data for a compressor. Save and cancel buttons become bubbling routed
 * events that ancestor elements handle. The add and hide buttons toggle ShowAddFields on a
 * CompressorMeasurementViewModel expected in DataContext. The control keeps no state of its own;
 * whatever it shows lives in that view model.
 */
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.Library.Compressors;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    /// <summary>
    /// Interaction logic for CompressorViewCagiControl.xaml
    /// </summary>
    public partial class CompressorViewCagiControl : UserControl
    {
        /// <summary>
        /// Ancestors subscribe through the CancelLoadData wrapper below, and the event bubbles up
        /// from this control when cancel is clicked.
        /// </summary>
        public static readonly RoutedEvent Cancel = EventManager.RegisterRoutedEvent("CancelLoadData",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorMeasurementControl));

        public static readonly RoutedEvent Save = EventManager.RegisterRoutedEvent("SaveLoadData",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CompressorMeasurementControl));

        public CompressorViewCagiControl()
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
        /// The args carry only the Save identity, so any data to save has to be taken from
        /// elsewhere by the handler.
        /// </summary>
        private void btnSaveData_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(Save));
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
           RaiseEvent(new RoutedEventArgs(Cancel));
        }

        /// <summary>
        /// DataContext must be a CompressorMeasurementViewModel: the direct cast throws on any
        /// other type, and a null context fails on the property set.
        /// </summary>
        private void hideAddFields_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = (CompressorMeasurementViewModel)DataContext;

            viewModel.ShowAddFields = false;
        }

        private void btnAddMeasurement_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = (CompressorMeasurementViewModel)DataContext;

            viewModel.ShowAddFields = true;
        }
    }
}
