/*
 * Code-behind for the add/edit compressor page: the constructor hands the given compressor to the
 * view model found in the DataContext, type changes from the core control are forwarded to that
 * view model, and Back opens a new compressors page.
 */
using GalaSoft.MvvmLight.Messaging;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.Core.LibraryModels;
using System.Windows;
using System.Windows.Navigation;

namespace Belranor.AirSuite.App.Library.Compressors
{
    /// <summary>
    /// Interaction logic for AdminAddEditCompressorPage.xaml
    /// </summary>
    public partial class AdminAddEditCompressorPage : AirSuitePage
    {
        private readonly AdminAddEditCompressorViewModel _vm;
        private readonly Compressor _selectedCompressor;

        public AdminAddEditCompressorPage(Compressor selectedCompressor)
        {
            InitializeComponent();
            _selectedCompressor = selectedCompressor;
            // The view model is read from the DataContext only after InitializeComponent has run,
            // and the cast throws if the DataContext holds another type.
            _vm = (AdminAddEditCompressorViewModel)this.DataContext;
            _vm.SetCompressor(_selectedCompressor);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GetNavigationService(this)?.Navigate(new CompressorsPage());
        }

        public void CompressorCoreControl_SelectedTypeChanged(object sender, RoutedEventArgs e)
        {
            // Throws if the routed event carries any other args type.
            var args = (CompressorTypeChangedEventArgs)e;
            _vm.ChangeType(args.SelectedType);
        }
    }
}
