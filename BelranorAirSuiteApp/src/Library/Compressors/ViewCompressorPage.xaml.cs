/*
 * Code-behind for the read-only compressor page. It takes the view model from DataContext after
 * InitializeComponent and gives it either the compressor passed in or a blank one with empty
 * specs. The back button navigates to CompressorsPage.
 */
#nullable disable

namespace Belranor.AirSuite.App.Library.Compressors;
/// <summary>
/// Interaction logic for ViewCompressorPage.xaml
/// </summary>
public partial class ViewCompressorPage : AirSuitePage
{
  private readonly ViewCompressorViewModel _vm;
  private readonly Compressor _selectedCompressor;

  public ViewCompressorPage()
  {
    InitializeComponent();

    _selectedCompressor = new Compressor { CompressorSpecs = new CompressorSpecs() };
    _vm = (ViewCompressorViewModel)DataContext;
    _vm.SetCompressor(_selectedCompressor);
  }

  public ViewCompressorPage(Compressor selectedCompressor)
  {
    InitializeComponent();

    _selectedCompressor = selectedCompressor;
    _vm = (ViewCompressorViewModel)DataContext;
    _vm.SetCompressor(_selectedCompressor);
  }

  private void btnBack_Click(object sender, RoutedEventArgs e)
  {
    var current = GetNavigationService(this);
    current?.Navigate(new CompressorsPage());
  }
} // end of ViewCompressorPage
