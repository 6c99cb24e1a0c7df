/*
 * Backs the read-only compressor page by feeding one Compressor into a set of section view models.
 * SetCompressor must be called before LoadedCommand runs LoadPage, because PopulateInitialLists
 * reads the stored compressor. IsCentrifugal decides whether the centrifugal or the standard
 * power, specs, settings and measurement view models are filled. Dialogs go through the MahApps
 * dialog coordinator, with ActiveDialog tracking the one that is open.
 */
#pragma warning disable CS1591

namespace Belranor.AirSuite.App.Library.Compressors;

public class ViewCompressorViewModel : ViewModelBase
{
  private readonly IAuthenticationHelper _helper;
  private readonly IDialogCoordinator _dialogCoordinator;
  private readonly ICompressorService _compressorService;
  private readonly IManufacturerService _manfService;
  private readonly IUserSettingsService _userSettingsService;

  private Compressor _selectedCompressor;
  private UserSettings _userSettings;
  private BaseMetroDialog? _activeDialog;
  private bool _isCentrifugal;
  private RelayCommand? _loadedCommand;

  public ViewCompressorViewModel(
    ICompressorService compressorService,
    IManufacturerService manfService,
    IDialogCoordinator dialogCoordinator,
    IUserSettingsService userSettingsService,
    IAuthenticationHelper helper)
  {
    _dialogCoordinator = dialogCoordinator;
    _userSettingsService = userSettingsService;
    _helper = helper;
    _compressorService = compressorService;
    _manfService = manfService;

    CoreViewModel = new CompressorCoreViewModel(_compressorService, _manfService);
    // PowerViewModel is resolved from the service locator, while every other section view model is
    // constructed directly.
    PowerViewModel = ServiceLocator.Current.GetInstance<CompressorPowerViewModel>();
    CentrifugePowerViewModel = new CompressorCentrifugePowerViewModel();
    SpecsViewModel = new CompressorSpecsViewModel();
    CentrifugeSpecsViewModel = new CompressorCentrifugeSpecsViewModel();
    SettingsViewModel = new CompressorSettingsViewModel();
    CentrifugeSettingsViewModel = new CompressorCentrifugeSettingsViewModel();
    ControlTypeViewModel = new CompressorControlTypeViewModel(compressorService);
    MeasurementViewModel = new CompressorMeasurementViewModel(compressorService);
    CentrifugeMeasurementViewModel = new CompressorCentrifugeMeasurementViewModel(compressorService);
    CompressorViewCagiViewModel = new();
    IsCentrifugal = false;
  }

  public CompressorCoreViewModel CoreViewModel { get; set; }

  public CompressorPowerViewModel PowerViewModel { get; set; }

  public CompressorCentrifugePowerViewModel CentrifugePowerViewModel { get; set; }

  public CompressorSpecsViewModel SpecsViewModel { get; set; }

  public CompressorCentrifugeSpecsViewModel CentrifugeSpecsViewModel { get; set; }

  public CompressorSettingsViewModel SettingsViewModel { get; set; }

  public CompressorCentrifugeSettingsViewModel CentrifugeSettingsViewModel { get; set; }

  public CompressorControlTypeViewModel ControlTypeViewModel { get; set; }

  public CompressorMeasurementViewModel MeasurementViewModel { get; set; }

  public CompressorCentrifugeMeasurementViewModel CentrifugeMeasurementViewModel { get; set; }

  public CompressorViewCagiViewModel CompressorViewCagiViewModel { get; set; }

  public BaseMetroDialog? ActiveDialog
  {
    get => _activeDialog;
    set => Set(ref _activeDialog, value);
  }

  public bool IsCentrifugal
  {
    get => _isCentrifugal;
    set => Set(ref _isCentrifugal, value);
  }

  /// <summary>
  /// The command is created on first access and reused. Its async lambda awaits LoadPage.
  /// </summary>
  public RelayCommand LoadedCommand => _loadedCommand ??= new RelayCommand(async () => await LoadPage());

  public async Task LoadPage()
  {
    await PopulateInitialLists();
    await GetUserSettings();
  }

  /// <summary>
  /// If there is no cached profile, _userSettings keeps its previous value, which is null at first.
  /// </summary>
  public async Task GetUserSettings()
  {
    var userProfile = _helper.GetCachedUserProfile();
    if (userProfile is not null)
    {
      _userSettings = await _userSettingsService.GetUserSettingsByUserProfile(userProfile);
    }
  }

  /// <summary>
  /// The list loads are awaited before any compressor values are applied, so CoreViewModel's lists
  /// are already filled when PopulateCompressorInfo runs.
  /// </summary>
  private async Task PopulateInitialLists()
  {
    await CoreViewModel.PopulateListsIncludingDryers();
    await ControlTypeViewModel.PopulateControlTypes();

    CoreViewModel.PopulateCompressorInfo(_selectedCompressor);
    // CoreViewModel.Type is read only after CoreViewModel.PopulateCompressorInfo has run for the
    // selected compressor.
    ControlTypeViewModel.SetControlType(_selectedCompressor.ControlType, CoreViewModel.Type);

    if (IsCentrifugal)
    {
      CentrifugePowerViewModel.PopulateCompressorInfo(_selectedCompressor);
      CentrifugeSpecsViewModel.PopulateCompressorInfo(_selectedCompressor);
      CentrifugeSettingsViewModel.PopulateCompressorInfo(_selectedCompressor);
    } else
    {
      PowerViewModel.PopulateCompressorInfo(_selectedCompressor);
      SpecsViewModel.PopulateCompressorInfo(_selectedCompressor);
      SettingsViewModel.PopulateCompressorInfo(_selectedCompressor);
    }

    ControlTypeViewModel.PopulateCompressorInfo(_selectedCompressor);
    CompressorViewCagiViewModel.PopulateCompressorInfo(_selectedCompressor);
  }

  public void SetCompressor(Compressor compressor)
  {
    _selectedCompressor = compressor;
  }

  /// <summary>
  /// The matching measurement view model is refilled from the compressor on every open, before the
  /// dialog is shown.
  /// </summary>
  public async Task ShowMeasurementDialog(BaseMetroDialog dialog)
  {
    if (IsCentrifugal)
      CentrifugeMeasurementViewModel.PopulateCompressorInfo(_selectedCompressor);
    else
      MeasurementViewModel.PopulateCompressorInfo(_selectedCompressor);
    await ShowDialogAsync(dialog);
  }

  /// <summary>
  /// This writes the measurements back into the in-memory compressor only. No service call is made
  /// here.
  /// </summary>
  public void SaveMeasurementData()
  {
    if (IsCentrifugal)
      CentrifugeMeasurementViewModel.UpdateEntity(_selectedCompressor);
    else
      MeasurementViewModel.UpdateEntity(_selectedCompressor);
  }

  public async Task ShowDialogAsync(BaseMetroDialog dialog)
  {
    // If a dialog is already open for this view model, the method returns and the new dialog is
    // not shown.
    var x = await _dialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(this);
    if (x is not null) return;

    ActiveDialog = dialog;
    await _dialogCoordinator.ShowMetroDialogAsync(this, dialog);
  }

  /// <summary>
  /// When no dialog is tracked, this does nothing. ActiveDialog is cleared after hiding, so the
  /// next ShowDialogAsync can store a new dialog.
  /// </summary>
  public async Task CloseDialogAsync()
  {
    if (ActiveDialog is null) return;
    await _dialogCoordinator.HideMetroDialogAsync(this, ActiveDialog);
    ActiveDialog = null;
  }
} // end of ViewCompressorViewModel
