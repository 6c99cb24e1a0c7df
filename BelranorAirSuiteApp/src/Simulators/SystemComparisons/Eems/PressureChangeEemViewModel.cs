using System.ComponentModel;

using GalaSoft.MvvmLight;

using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Eems
{
  /// <summary>
  /// Input set for the pressure-change measure. It holds the current discharge and system
  /// pressures, the new system pressures, and the costs.
  /// </summary>
  public class PressureChangeEemViewModel : ValidatedViewModel2, IDataErrorInfo, IEemViewModel
  {
    private decimal _minimumDischargePressure;

    private decimal _averageDischargePressure;

    private decimal _maximumDischargePressure;

    private decimal _airTreatmentPressureDrop;

    private decimal _averageSystemPressure;

    private decimal _newAverageSystemPressure;

    private decimal _newMinimumSystemPressure;

    private decimal _newMaximumSystemPressure;

    private decimal _averagePressureChange;

    private decimal _wellRegulatedEndUsesPercent;

    private decimal _additionalStorageVolume;

    public PressureChangeEemViewModel()
    {
      // The toggle is get-only and is assigned only here.
      EemOnOffToggleViewModel = new EemOnOffToggleViewModel();
      // Created eagerly so that Copy can always call EemCostViewModel.Copy.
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
    /// Gets or sets the minimum discharge pressure.
    /// </summary>
    public decimal MinimumDischargePressure
    {
      get => _minimumDischargePressure;

      // Minimum, average and maximum are independent setters. Nothing keeps them in order.
      set => Set(ref _minimumDischargePressure, value);
    }

    /// <summary>
    /// Gets or sets the average discharge pressure.
    /// </summary>
    public decimal AverageDischargePressure
    {
      get => _averageDischargePressure;

      set => Set(ref _averageDischargePressure, value);
    }

    /// <summary>
    /// Gets or sets the maximum discharge pressure.
    /// </summary>
    public decimal MaximumDischargePressure
    {
      get => _maximumDischargePressure;

      set => Set(ref _maximumDischargePressure, value);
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
    /// Gets or sets the new average system pressure.
    /// </summary>
    public decimal NewAverageSystemPressure
    {
      get => _newAverageSystemPressure;

      // The new pressures are stored separately from the current ones. Changing one does not
      // update the other.
      set => Set(ref _newAverageSystemPressure, value);
    }

    /// <summary>
    /// Gets or sets the new minimum system pressure.
    /// </summary>
    public decimal NewMinimumSystemPressure
    {
      get => _newMinimumSystemPressure;

      set => Set(ref _newMinimumSystemPressure, value);
    }

    /// <summary>
    /// Gets or sets the new maximum system pressure.
    /// </summary>
    public decimal NewMaximumSystemPressure
    {
      get => _newMaximumSystemPressure;

      set => Set(ref _newMaximumSystemPressure, value);
    }

    /// <summary>
    /// Gets or sets the average pressure change.
    /// </summary>
    public decimal AveragePressureChange
    {
      get => _averagePressureChange;

      // AveragePressureChange is stored as its own value. It is not computed from the current and
      // new averages, so a caller has to keep it consistent.
      set => Set(ref _averagePressureChange, value);
    }

    /// <summary>
    /// Gets or sets the well regulated end uses percent.
    /// </summary>
    public decimal WellRegulatedEndUsesPercent
    {
      get => _wellRegulatedEndUsesPercent;

      // The value is stored as given, with no limit to a 0 to 100 range.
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
    public string DisplayName => "Pressure Change";

    #endregion

    public IEemViewModel Copy()
    {
      // Only the cost values are copied. All pressure, percent and storage inputs start at zero,
      // and the toggle starts "On".
      return new PressureChangeEemViewModel { EemCostViewModel = EemCostViewModel.Copy() };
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
