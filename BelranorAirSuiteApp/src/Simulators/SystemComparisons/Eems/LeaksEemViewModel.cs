using System.ComponentModel;

using GalaSoft.MvvmLight;

using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Eems
{
  /// <summary>
  /// Input set for the leaks measure. It carries a system flow summary and has no cost model.
  /// </summary>
  public class LeaksEemViewModel : ValidatedViewModel2, IDataErrorInfo, IEemViewModel
  {
    private decimal _existingLeakFlowRate;

    private decimal _existingLeakFlowPercent;

    private decimal _newLeakFlowRate;

    private decimal _newLeakFlowPercent;

    private decimal _leakManagementProgramAnnualCost;

    private decimal _annualLeakRepairBudget;

    private decimal _oneTimeCosts;

    public LeaksEemViewModel()
    {
      // The toggle is get-only and created once, here.
      EemOnOffToggleViewModel = new EemOnOffToggleViewModel();
      // The flow summary starts at 5, 15 and 25 from its own constructor.
      EemSystemFlowSummaryViewModel = new EemSystemFlowSummaryViewModel();
    }

    #region public properties

    /// <summary>
    /// Gets the eem on off toggle view model.
    /// </summary>
    public EemOnOffToggleViewModel EemOnOffToggleViewModel { get; }

    /// <summary>
    /// Gets or sets the eem system flow summary view model.
    /// </summary>
    public EemSystemFlowSummaryViewModel EemSystemFlowSummaryViewModel { get; set; }

    /// <summary>
    /// Gets or sets the existing leak flow rate.
    /// </summary>
    public decimal ExistingLeakFlowRate
    {
      get => _existingLeakFlowRate;

      set => Set(ref _existingLeakFlowRate, value);
    }

    /// <summary>
    /// Gets or sets the existing leak flow percent.
    /// </summary>
    public decimal ExistingLeakFlowPercent
    {
      get => _existingLeakFlowPercent;

      // The percent and the rate are stored separately. Setting one does not recalculate the
      // other.
      set => Set(ref _existingLeakFlowPercent, value);
    }

    /// <summary>
    /// Gets or sets the new leak flow rate.
    /// </summary>
    public decimal NewLeakFlowRate
    {
      get => _newLeakFlowRate;

      set => Set(ref _newLeakFlowRate, value);
    }

    /// <summary>
    /// Gets or sets the new leak flow percent.
    /// </summary>
    public decimal NewLeakFlowPercent
    {
      get => _newLeakFlowPercent;

      set => Set(ref _newLeakFlowPercent, value);
    }

    /// <summary>
    /// Gets or sets the leak management program annual cost.
    /// </summary>
    public decimal LeakManagementProgramAnnualCost
    {
      get => _leakManagementProgramAnnualCost;

      set => Set(ref _leakManagementProgramAnnualCost, value);
    }

    /// <summary>
    /// Gets or sets the annual leak repair budget.
    /// </summary>
    public decimal AnnualLeakRepairBudget
    {
      get => _annualLeakRepairBudget;

      set => Set(ref _annualLeakRepairBudget, value);
    }

    /// <summary>
    /// Gets or sets the one time costs.
    /// </summary>
    public decimal OneTimeCosts
    {
      get => _oneTimeCosts;

      // The leak costs are held directly on this model and not in a separate cost model.
      set => Set(ref _oneTimeCosts, value);
    }

    #endregion

    #region public properties

    /// <summary>
    /// Gets the display name.
    /// </summary>
    public string DisplayName => "Leaks";

    #endregion

    public IEemViewModel Copy()
    {
      // The copy is a fresh instance. No leak inputs, costs or flow summary values are carried
      // over. The summary returns to 5, 15 and 25, and the toggle to "On".
      return new LeaksEemViewModel();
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
