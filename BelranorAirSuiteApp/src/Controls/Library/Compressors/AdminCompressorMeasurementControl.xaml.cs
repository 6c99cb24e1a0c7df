/*
 * Code-behind for an admin compressor measurement view. Two click handlers show or hide the
 * add-measurement fields by setting ShowAddFields on the CompressorMeasurementViewModel held in
 * DataContext. A validation handler raises or lowers InvalidPropertyCount on the
 * ValidatedViewModel as binding errors appear and clear.
 */
using Belranor.AirSuite.App.Library.Compressors;
using Belranor.AirSuite.App.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Controls.Library.Compressors
{
    public partial class AdminCompressorMeasurementControl : UserControl
    {
        public AdminCompressorMeasurementControl()
        {
            InitializeComponent();
        }

        private void hideAddFields_Click(object sender, RoutedEventArgs e)
        {
            // Assumes DataContext was already set to a CompressorMeasurementViewModel; no null
            // check is made here.
            var viewModel = (CompressorMeasurementViewModel)this.DataContext;
            viewModel.ShowAddFields = false;
        }

        private void btnAddMeasurement_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = (CompressorMeasurementViewModel)this.DataContext;
            viewModel.ShowAddFields = true;
        }

        void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            // With no DataContext there is no counter to adjust, so the event is dropped.
            if (this.DataContext == null) return;
            var viewModel = (ValidatedViewModel)this.DataContext;

            // Added increments and Removed decrements, so two errors added and one cleared leaves
            // a count of 1.
            if (e.Action == ValidationErrorEventAction.Added)
                viewModel.InvalidPropertyCount++;
            else
                viewModel.InvalidPropertyCount--;
        }
    }
}
