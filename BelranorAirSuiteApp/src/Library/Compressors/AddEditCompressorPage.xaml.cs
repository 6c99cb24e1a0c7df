/*
 * Code-behind for the page that adds or edits a compressor. Each constructor runs
 * InitializeComponent, takes the view model from DataContext, and hands it a compressor: a new
 * single-stage one on the generic curve with empty specs, or the compressor passed in. The back
 * button goes to CompressorsPage, and type changes from the core control go to the view model.
 */
#nullable disable

using Belranor.AirSuite.App.EventArgs;

namespace Belranor.AirSuite.App.Library.Compressors;
/// <summary>
/// Interaction logic for AddEditCompressorPage.xaml
/// </summary>
public partial class AddEditCompressorPage : AirSuitePage
{
  private readonly AddEditCompressorViewModel _vm;
  private readonly Compressor _selectedCompressor;

  public AddEditCompressorPage()
  {
    InitializeComponent();

    _selectedCompressor = new Compressor { CompressorSpecs = new CompressorSpecs(), UseGenericCurve = true, HasCagiCurve = false, Stages = 1 };
    _vm = (AddEditCompressorViewModel)DataContext;
    _vm.SetCompressor(_selectedCompressor);
  }

  public AddEditCompressorPage(Compressor selectedCompressor)
  {
    InitializeComponent();

    _selectedCompressor = selectedCompressor;
    _vm = (AddEditCompressorViewModel)DataContext;
    _vm.SetCompressor(_selectedCompressor);
  }

  private void btnBack_Click(object sender, RoutedEventArgs e)
  {
    var current = GetNavigationService(this);
    current?.Navigate(new CompressorsPage());
  }

  public void CompressorCoreControl_SelectedTypeChanged(object sender, RoutedEventArgs e)
  {
    // This direct cast throws InvalidCastException if the event arrives with any other
    // RoutedEventArgs type.
    var eventArgs = (CompressorTypeChangedEventArgs)e;
    _vm.ChangeType(eventArgs.SelectedType);
  }
}
