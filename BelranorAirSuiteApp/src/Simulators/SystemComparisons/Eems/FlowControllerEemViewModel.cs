using System.ComponentModel;

using GalaSoft.MvvmLight;

using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Eems
{
  /// <summary>
  /// Input set for the flow-controller measure. Pressures, storage volume and costs are held as
  /// decimals, and each change raises a notification.
  /// </summary>
  public class FlowControllerEemViewModel : ValidatedViewModel2, IDataErrorInfo, IEemViewModel
  {
    private decimal _averageDischargePresure;

    private decimal _airTreatmentPressureDrop;

    private decimal _averageSystemPressure;

    private decimal _flowControllerSetPointPressure;

    private decimal _wellRegulatedEndUsesPercent;

    private decimal _additionalStorageVolume;

    public FlowControllerEemViewModel()
    {
      // The toggle is get-only, so it is created here once and cannot be replaced later.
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
    /// Gets or sets the average discharge presure.
    /// </summary>
    public decimal AverageDischargePresure
    {
      get => _averageDischargePresure;

      // The property keeps the field's spelling. A binding path has to use AverageDischargePresure
      // exactly as written.
      set => Set(ref _averageDischargePresure, value);
    }

    /// <summary>
    /// Gets or sets the air treatment pressure drop.
    /// </summary>
    public decimal AirTreatmentPressureDrop
    {
      get => _airTreatmentPressureDrop;

      set => Set(ref _airTreatmentPressureDrop, value);
    }

    /// <summary>
    /// Gets or sets the average system pressure.
    /// </summary>
    public decimal AverageSystemPressure
    {
      get => _averageSystemPressure;

      set => Set(ref _averageSystemPressure, value);
    }

    /// <summary>
    /// Gets or sets the flow controller set point pressure.
    /// </summary>
    public decimal FlowControllerSetPointPressure
    {
      get => _flowControllerSetPointPressure;

      set => Set(ref _flowControllerSetPointPressure, value);
    }

    /// <summary>
    /// Gets or sets the well regulated end uses percent.
    /// </summary>
    public decimal WellRegulatedEndUsesPercent
    {
      get => _wellRegulatedEndUsesPercent;

      // The value is stored as given. Nothing limits it to a 0 to 100 percent range.
      set => Set(ref _wellRegulatedEndUsesPercent, value);
    }

    /// <summary>
    /// Gets or sets the additional storage volume.
    /// </summary>
    public decimal AdditionalStorageVolume
    {
      get => _additionalStorageVolume;

      set => Set(ref _additionalStorageVolume, value);
    }

    #endregion

    #region public properties

    /// <summary>
    /// Gets the display name.
    /// </summary>
    public string DisplayName => "Flow Controller";

    #endregion

    public IEemViewModel Copy()
    {
      // Only the cost values are copied. The pressure and storage inputs start at zero, and the
      // toggle starts "On".
      return new FlowControllerEemViewModel { EemCostViewModel = EemCostViewModel.Copy() };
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
