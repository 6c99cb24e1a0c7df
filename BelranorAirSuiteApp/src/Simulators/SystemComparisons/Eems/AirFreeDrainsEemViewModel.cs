using System.ComponentModel;

using GalaSoft.MvvmLight;

using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Eems
{
  /// <summary>
  /// Input set for the air-free-drains measure. It holds the drain count, orifice size, cycle time,
  /// open duration and costs.
  /// </summary>
  public class AirFreeDrainsEemViewModel : ValidatedViewModel2, IDataErrorInfo, IEemViewModel
  {
    private decimal _existingTimerDrainCount;

    private decimal _drainOrificeSize;

    private decimal _drainCycleTime;

    private decimal _drainOpenDuration;

    public AirFreeDrainsEemViewModel()
    {
      // The toggle is get-only and created once, here.
      EemOnOffToggleViewModel = new EemOnOffToggleViewModel();
      // Created eagerly so that Copy can rely on a cost model being present.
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
    /// Gets the display name.
    /// </summary>
    public string DisplayName => "Air Free Drains";

    /// <summary>
    /// Gets or sets the existing timer drain count.
    /// </summary>
    public decimal ExistingTimerDrainCount
    {
      get => _existingTimerDrainCount;
      // The count is a decimal, so fractional and negative values are accepted as they are given.
      set => Set(ref _existingTimerDrainCount, value);
    }

    /// <summary>
    /// Gets or sets the orifice size.
    /// </summary>
    public decimal DrainOrificeSize
    {
      get => _drainOrificeSize;

      set => Set(ref _drainOrificeSize, value);
    }

    /// <summary>
    /// Gets or sets the drain cycle time.
    /// </summary>
    public decimal DrainCycleTime
    {
      get => _drainCycleTime;

      // The cycle time and the open duration are stored independently. Nothing keeps the open
      // duration within the cycle time.
      set => Set(ref _drainCycleTime, value);
    }

    /// <summary>
    /// Gets or sets the drain open duration.
    /// </summary>
    public decimal DrainOpenDuration
    {
      get => _drainOpenDuration;

      set => Set(ref _drainOpenDuration, value);
    }

    #endregion

    public IEemViewModel Copy()
    {
      // The cost values, the drain inputs and the toggle state are copied.
      return new AirFreeDrainsEemViewModel
      {
        EemCostViewModel = EemCostViewModel.Copy(),
        ExistingTimerDrainCount = ExistingTimerDrainCount,
        DrainOrificeSize = DrainOrificeSize,
        DrainCycleTime = DrainCycleTime,
        DrainOpenDuration = DrainOpenDuration,
        EemOnOffToggleViewModel = { IsOn = EemOnOffToggleViewModel.IsOn }
      };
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
