namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Eems
{
  using System.Collections.ObjectModel;

  using GalaSoft.MvvmLight;
  using GalaSoft.MvvmLight.Messaging;

  using Belranor.AirSuite.App.ViewModel;

  /// <summary>
  /// The eem manual shift item view model.
  /// </summary>
  public class EemManualShiftItemViewModel : ValidatedViewModel
  {
    /// <summary>
    /// Backing field for IsActive, so that a change can be announced to bindings through Set.
    /// </summary>
    private bool _isActive;

    #region constructors and destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="EemManualShiftItemViewModel"/> class.
    /// </summary>
    /// <param name="shiftName">
    /// The shift name.
    /// </param>
    public EemManualShiftItemViewModel(string shiftName)
    {
      // The name is stored as given. Null or duplicate names are accepted without any check.
      ShiftName = shiftName;
    }

    #endregion

    #region public properties

    /// <summary>
    /// Gets or sets the shift name.
    /// </summary>
    public string ShiftName { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether is active.
    /// </summary>
    public bool IsActive
    {
      get => _isActive;

      // A change notifies bindings, which lets a view reflect per-shift selection.
      set => Set(ref _isActive, value);
    }
    #endregion
  }

  /// <summary>
  /// The eem manual shift view model.
  /// </summary>
  public class EemManualShiftViewModel : ValidatedViewModel
  {
    /// <summary>
    /// Backing field for IsAllShifts, which is kept apart from the IsActive flags of the individual
    /// items.
    /// </summary>
    private bool _isAllShifts;
    #region constructors and destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="EemManualShiftViewModel"/> class.
    /// </summary>
    public EemManualShiftViewModel()
    {
    }

    #endregion

    #region public properties

    /// <summary>
    /// Gets or sets a value indicating whether is all shifts.
    /// </summary>
    public bool IsAllShifts
    {
      get => _isAllShifts;

      // Setting this does not touch the IsActive flag of any item in Shifts. The two are kept
      // separately.
      set => Set(ref _isAllShifts, value);
    }

    /// <summary>
    /// Gets or sets the shifts.
    /// </summary>
    public ObservableCollection<EemManualShiftItemViewModel> Shifts { get; set; }

    #endregion

  }
}
