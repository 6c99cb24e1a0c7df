using System.ComponentModel;

using GalaSoft.MvvmLight;

using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Eems
{
  /// <summary>
  /// Input set for the system-demand measure. It owns a toggle, a cost model and a flow summary.
  /// </summary>
  public class SystemDemandEemViewModel : ValidatedViewModel2, IDataErrorInfo, IEemViewModel
  {

    private decimal _flowRateChange;

    private decimal _flowRateChangePercent;

    public SystemDemandEemViewModel()
    {
      EemOnOffToggleViewModel = new EemOnOffToggleViewModel();
      EemCostViewModel = new EemCostViewModel();
      // The summary starts at 5, 15 and 25 from its own constructor.
      EemSystemFlowSummaryViewModel = new EemSystemFlowSummaryViewModel();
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
    /// Gets or sets the eem system flow summary view model.
    /// </summary>
    public EemSystemFlowSummaryViewModel EemSystemFlowSummaryViewModel { get; set; }

    /// <summary>
    /// Gets or sets the flow rate change.
    /// </summary>
    public decimal FlowRateChange
    {
      get => _flowRateChange;

      // The rate change and the percent change are independent. Setting one does not update the
      // other.
      set => Set(ref _flowRateChange, value);
    }

    /// <summary>
    /// Gets or sets the flow rate change percent.
    /// </summary>
    public decimal FlowRateChangePercent
    {
      get => _flowRateChangePercent;

      set => Set(ref _flowRateChangePercent, value);
    }

    #endregion

    #region public properties

    /// <summary>
    /// Gets the display name.
    /// </summary>
    public string DisplayName => "System Demand";

    #endregion

    public IEemViewModel Copy()
    {
      // Only the cost values are copied. The flow changes start at zero, the summary starts at 5,
      // 15 and 25, and the toggle starts "On".
      return new SystemDemandEemViewModel { EemCostViewModel = EemCostViewModel.Copy() };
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
