namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Eems
{
  using System.ComponentModel;

  using Belranor.AirSuite.App.ViewModel;
  using Belranor.AirSuite.Core;

  /// <summary>
  /// The eem cost view model.
  /// </summary>
  public class EemCostViewModel : ValidatedViewModel, IDataErrorInfo
  {
    private decimal _installationCost;

    private decimal _annualMaintenanceCost;

    private decimal _otherAnnualCost;

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="EemCostViewModel"/> class.
    /// </summary>
    public EemCostViewModel()
    {
      // All three costs start at DefaultDecimal.UnsetValue, so a cost the user never entered can
      // be told apart from one entered as a real amount.
      InstallationCost = DefaultDecimal.UnsetValue;
      AnnualMaintenanceCost = DefaultDecimal.UnsetValue;
      OtherAnnualCost = DefaultDecimal.UnsetValue;
    }

    #endregion

    #region public properties

    /// <summary>
    /// Gets or sets the installation cost.
    /// </summary>
    public decimal InstallationCost
    {
      get => _installationCost;
      // Set notifies bindings only when the value differs, which keeps repeated identical edits
      // from raising events.
      set => Set(ref _installationCost, value);
    }

    /// <summary>
    /// Gets or sets the annual maintenance cost.
    /// </summary>
    public decimal AnnualMaintenanceCost
    {
      get => _annualMaintenanceCost;
      set => Set(ref _annualMaintenanceCost, value);
    }

    /// <summary>
    /// Gets or sets the other annual cost.
    /// </summary>
    public decimal OtherAnnualCost
    {
      get => _otherAnnualCost;
      set => Set(ref _otherAnnualCost, value);
    }

    #endregion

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

    /// <summary>
    /// The copy.
    /// </summary>
    /// <returns>
    /// The <see cref="EemCostViewModel"/>.
    /// </returns>
    public EemCostViewModel Copy()
    {
      // The copy is a new instance with the three cost values carried over, so later edits to
      // either instance stay separate.
      return new EemCostViewModel { InstallationCost = InstallationCost, AnnualMaintenanceCost = AnnualMaintenanceCost, OtherAnnualCost = OtherAnnualCost };
    }
  }
}
