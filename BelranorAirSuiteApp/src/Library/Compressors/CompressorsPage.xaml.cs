/*
 * Code-behind for the compressor library page. It turns button clicks and list events into
 * navigation to the view, add/edit and admin edit pages. Selection changes and deletion are passed
 * on to the CompressorsViewModel found in the DataContext. The view and copy buttons read the
 * selection from CompressorListViewModel, while the edit and admin edit buttons use the view
 * model's own SelectedCompressor.
 */
using System.Linq;
using System.Windows;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.Controls.Library.Compressors;
using Belranor.AirSuite.App.EventArgs;

namespace Belranor.AirSuite.App.Library.Compressors
{
    /// <inheritdoc cref="AirSuitePage" />
    /// <summary>
    /// Interaction logic for CompressorsPage.xaml
    /// </summary>
    public partial class CompressorsPage
    {
        private readonly CompressorsViewModel _vm;
        public CompressorsPage()
        {
            InitializeComponent();
            // The DataContext is read only after InitializeComponent, because the XAML is what
            // assigns it. The cast throws if the XAML supplies some other type.
            _vm = (CompressorsViewModel)DataContext;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Passing no compressor opens the page to create a new entry.
            NavigationService.Navigate(new AddEditCompressorPage());
        }

        private void ButtonSummaryViewCompressor_Click(object sender, RoutedEventArgs e)
        {
            var compressor = _vm.CompressorListViewModel.SelectedCompressor;
            if (compressor == null) return;
            // The null-conditional call means nothing happens when the page has no navigation
            // service.
            NavigationService?.Navigate(new ViewCompressorPage(compressor));
        }

        private void ButtonSummaryEditCompressor_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.SelectedCompressor == null) return;
            NavigationService.Navigate(new AddEditCompressorPage(_vm.SelectedCompressor));
        }

        /// <summary>
        /// Event handlers must return void, so this handler is async void and awaits the view
        /// model's deletion.
        /// </summary>
        private async void ButtonSummaryDeleteCompressor_Click(object sender, RoutedEventArgs e)
        {
            await _vm.DeleteCompressorAsync();
        }

        private void lstCompressors_SelectedCompressorConfirmed(object sender, RoutedEventArgs e)
        {
            // The cast assumes the list raises CompressorChangedEventArgs, and it throws for any
            // other argument type.
            var changedEventArgs = (CompressorChangedEventArgs)e;
            if (changedEventArgs.SelectedCompressor == null)
            {
                return;
            }

            // Entries marked BelranorAdded open read-only; all others open for editing.
            if (changedEventArgs.SelectedCompressor.BelranorAdded)
            {
                NavigationService.Navigate(new ViewCompressorPage(changedEventArgs.SelectedCompressor));
                return;
            }

            NavigationService.Navigate(new AddEditCompressorPage(changedEventArgs.SelectedCompressor));
        }
        private async void lstCompressors_SelectedCompressorChanged(object sender, RoutedEventArgs e)
        {
            var changedEventArgs = (CompressorChangedEventArgs)e;
            // The selection is passed to the view model as is, including null.
            await _vm.SelectedCompressorChanged(changedEventArgs.SelectedCompressor);
        }

        private void ButtonSummaryCopyCompressor_Click(object sender, RoutedEventArgs e)
        {
            var selectedCompressor = _vm.CompressorListViewModel.SelectedCompressor;
            if (selectedCompressor == null) return;
            // The copy is a new user entry, so BelranorAdded is false. Measurements and specs are
            // copied one by one, and no Id is set, so saving it adds a record.
            var clone = new Core.LibraryModels.Compressor
            {
                UserProfileId = selectedCompressor.UserProfileId,
                Manufacturer = selectedCompressor.Manufacturer,
                ModelNumber = selectedCompressor.ModelNumber,
                Type = selectedCompressor.Type,
                BelranorAdded = false,
                ControlType = selectedCompressor.ControlType,
                NominalHp = selectedCompressor.NominalHp,
                PowerMeasurementIncludesHp = selectedCompressor.PowerMeasurementIncludesHp,
                Stages = selectedCompressor.Stages,
                Measurements = selectedCompressor.Measurements.Select(x => x.Copy()).ToList(),
                CompressorSpecs = selectedCompressor.CompressorSpecs?.Copy(),
                HasCustomCurve = selectedCompressor.HasCustomCurve || selectedCompressor.HasCagiCurve
            };

            // The clone sets HasCustomCurve when the source has either a custom or a CAGI curve,
            // and it never sets HasCagiCurve. A CAGI curve's points therefore reach the editor as
            // a custom curve.
            NavigationService?.Navigate(new AddEditCompressorPage(clone));
        }

        private void ButtonSummaryAdminEditBelranorAddedCompressor_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new AdminAddEditCompressorPage(_vm.SelectedCompressor));
        }
    }
}
