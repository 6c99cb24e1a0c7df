namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Eems
{
  using GalaSoft.MvvmLight;

  /// <summary>
  /// The eem on off toggle view model.
  /// </summary>
  public class EemOnOffToggleViewModel : ViewModelBase
  {
    private bool _isOn;

    #region constructors and destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="EemOnOffToggleViewModel"/> class.
    /// </summary>
    public EemOnOffToggleViewModel()
    {
      // The field starts false, so this assignment counts as a change. That makes Set return true,
      // which runs SetOnOffLabel, so a new toggle starts with the label "On".
      IsOn = true;
    }

    #endregion

    #region public properties

    /// <summary>
    /// Gets or sets a value indicating whether is on.
    /// </summary>
    public bool IsOn
    {
      get => _isOn;

      set
      {
        // The label is rebuilt only when Set reports a real change. Assigning the current value
        // leaves the label as it is.
        if (Set(ref _isOn, value))
        {
          SetOnOffLabel();
        }
      }
    }

    /// <summary>
    /// Gets the on off label.
    /// </summary>
    public string OnOffLabel { get; private set; }

    #endregion

    #region methods

    private void SetOnOffLabel()
    {
      // The label is derived only from IsOn and has two possible values, "On" and "Off".
      OnOffLabel = IsOn ? "On" : "Off";
      RaisePropertyChanged(nameof(OnOffLabel));
    }

    #endregion
  }
}
