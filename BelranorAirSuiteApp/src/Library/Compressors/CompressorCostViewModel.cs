/*
 * Holds four editable cost figures for a system compressor and reports validation errors through
 * IDataErrorInfo. PopulateCompressorInfo copies the costs from a SystemCompressor into the
 * properties, and UpdateEntity writes them back. The properties have no link to the entity between
 * those two calls.
 */
namespace Belranor.AirSuite.App.Library.Compressors;

public class CompressorCostViewModel : ValidatedViewModel2, IDataErrorInfo
{
  private decimal _equipmentCost;
  private decimal _installationCost;
  private decimal _annualMaintenanceCost;
  private decimal _otherAnnualCost;

  /// <summary>
  /// Each setter goes through Set, so all four costs start at zero and each raises its change
  /// notification once.
  /// </summary>
  public CompressorCostViewModel()
  {
    InstallationCost = 0;
    EquipmentCost = 0;
    AnnualMaintenanceCost = 0;
    OtherAnnualCost = 0;
  }

  public decimal EquipmentCost
  {
    get => _equipmentCost;
    set => Set(ref _equipmentCost, value);
  }

  public decimal InstallationCost
  {
    get => _installationCost;
    set => Set(ref _installationCost, value);
  }

  public decimal AnnualMaintenanceCost
  {
    get => _annualMaintenanceCost;
    set => Set(ref _annualMaintenanceCost, value);
  }

  public decimal OtherAnnualCost
  {
    get => _otherAnnualCost;
    set => Set(ref _otherAnnualCost, value);
  }

  /// <summary>
  /// Only the four cost names get a check. Any other column name returns an empty string. Each
  /// check passes a predicate and its "required" message to ValidateProperty from the base class.
  /// </summary>
  public string this[string columnName]
  {
    get
    {
      var error = string.Empty;
      switch (columnName)
      {
        case nameof(EquipmentCost):
          error = ValidateProperty(nameof(EquipmentCost), ValidateEquipmentCost, "Equipment cost is required.");
          break;
        case nameof(InstallationCost):
          error = ValidateProperty(nameof(InstallationCost), ValidateInstallationCost, "Installation cost is required.");
          break;
        case nameof(AnnualMaintenanceCost):
          error = ValidateProperty(nameof(AnnualMaintenanceCost), ValidateAnnualMaintenanceCost, "Annual maintenance cost is required.");
          break;
        case nameof(OtherAnnualCost):
          error = ValidateProperty(nameof(OtherAnnualCost), ValidateOtherAnnualCost, "Other annual cost is required.");
          break;
      }
      return error;
    }
  }

  /// <summary>
  /// Each predicate is true exactly when its cost equals DefaultDecimal.UnsetValue. It does not
  /// test for negative or zero amounts.
  /// </summary>
  private bool ValidateEquipmentCost() => EquipmentCost == DefaultDecimal.UnsetValue;

  private bool ValidateInstallationCost() => InstallationCost == DefaultDecimal.UnsetValue;

  private bool ValidateAnnualMaintenanceCost() => AnnualMaintenanceCost == DefaultDecimal.UnsetValue;

  private bool ValidateOtherAnnualCost() => OtherAnnualCost == DefaultDecimal.UnsetValue;
  public string Error => string.Empty;

  public void PopulateCompressorInfo(SystemCompressor selectedCompressor)
  {
    InstallationCost = selectedCompressor.InstallationCost;
    EquipmentCost = selectedCompressor.EquipmentCost;
    AnnualMaintenanceCost = selectedCompressor.AnnualMaintenanceCost;
    OtherAnnualCost = selectedCompressor.OtherAnnualCost;
  }

  /// <summary>
  /// Only these four cost fields of the entity are overwritten. Persisting the entity is left to
  /// the caller.
  /// </summary>
  public void UpdateEntity(SystemCompressor selectedCompressor)
  {
    selectedCompressor.InstallationCost = InstallationCost;
    selectedCompressor.EquipmentCost = EquipmentCost;
    selectedCompressor.AnnualMaintenanceCost = AnnualMaintenanceCost;
    selectedCompressor.OtherAnnualCost = OtherAnnualCost;
  }
}
