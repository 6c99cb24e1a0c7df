namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Eems
{
  using System.ComponentModel;

  using Belranor.AirSuite.App.ViewModel;

  /// <summary>
  /// Input set for the end-use measure. It owns a toggle and a cost model, and both are created by
  /// the constructor.
  /// </summary>
  public class EndUseEemViewModel : ValidatedViewModel2, IDataErrorInfo, IEemViewModel
  {
    private decimal _flowRateChange;

    private decimal _dutyCycle;

    private decimal _timeOnPercent;

    private decimal _averageFlowRateChange;

    private decimal _additionalEnergyImpact;

    private decimal _averagePowerChange;

    public EndUseEemViewModel()
    {
      // The toggle property is get-only, so it can only be assigned here, and each measure keeps
      // one toggle for its whole life.
      EemOnOffToggleViewModel = new EemOnOffToggleViewModel();
      // A cost model is always created, so Copy can call EemCostViewModel.Copy on a freshly built
      // instance without a null.
      EemCostViewModel = new EemCostViewModel();
    }

    #region public properties

    /// <summary>
    /// Gets the eem on off toggle view model.
    /// </summary>
    public EemOnOffToggleViewModel EemOnOffToggleViewModel { get; }

    /// <summary>
    /// Gets or sets the eem cost view model.
    /// </summary>
    public EemCostViewModel EemCostViewModel { get; set; }

    /// <summary>
    /// Gets or sets the flow rate change.
    /// </summary>
    public decimal FlowRateChange
    {
      get => _flowRateChange;

      // Like every input here, it has no range check. Any decimal is stored as it is given.
      set => Set(ref _flowRateChange, value);
    }

    /// <summary>
    /// Gets or sets the duty cycle.
    /// </summary>
    public decimal DutyCycle
    {
      get => _dutyCycle;

      set => Set(ref _dutyCycle, value);
    }

    /// <summary>
    /// Gets or sets the time on percent.
    /// </summary>
    public decimal TimeOnPercent
    {
      get => _timeOnPercent;

      set => Set(ref _timeOnPercent, value);
    }

    /// <summary>
    /// Gets or sets the average flow rate change.
    /// </summary>
    public decimal AverageFlowRateChange
    {
      get => _averageFlowRateChange;

      set => Set(ref _averageFlowRateChange, value);
    }

    /// <summary>
    /// Gets or sets the additional energy impact.
    /// </summary>
    public decimal AdditionalEnergyImpact
    {
      get => _additionalEnergyImpact;

      set => Set(ref _additionalEnergyImpact, value);
    }

    /// <summary>
    /// Gets or sets the average power change.
    /// </summary>
    public decimal AveragePowerChange
    {
      get => _averagePowerChange;

      set => Set(ref _averagePowerChange, value);
    }

    #endregion

    #region public properties

    /// <summary>
    /// Gets the display name.
    /// </summary>
    public string DisplayName => "End Use";

    #endregion

    public IEemViewModel Copy()
    {
      // The copy carries over only the cost values. The flow and power inputs start at zero, and
      // the toggle starts "On" from its own constructor.
      return new EndUseEemViewModel { EemCostViewModel = EemCostViewModel.Copy() };
    }

    #region IDataErrorInfo

    /// <summary>
    /// The this.
    /// </summary>
    /// <param name="columnName">
    /// The column name.
    /// </param>
    /// <returns>
    /// The <see cref="string"/>.
    /// </returns>
    public string this[string columnName] => string.Empty;

    /// <summary>
    /// Gets the error.
    /// </summary>
    public string Error => string.Empty;

    #endregion
  }
}
