/*
 * One editable point (power, flow, pressure) on a compressor's measurement curve. Its validation
 * compares the point against three sibling points in the parent CompressorMeasurementViewModel,
 * found by name: "Minimum Flow", "Full Load" and "Unload (Zero Flow)". A change to any value
 * raises change notices for all three, asks the parent to revalidate, and fires CurvePointChanged.
 * GetMeasurement turns the point back into a CompressorMeasurement entity.
 */
namespace Belranor.AirSuite.App.Library.Compressors;

public class CompressorMeasurementItemViewModel : ValidatedViewModel, IDataErrorInfo
{
  private readonly Guid _measurementId;
  private readonly DateTime _dateCreated;
  private CompressorMeasurementItemViewModel? _minimumFlowMeasurement;
  private CompressorMeasurementItemViewModel? _fullLoadMeasurement;
  private CompressorMeasurementItemViewModel? _unloadMeasurement;
  private CompressorMeasurementViewModel? _parent;
  private IEnumerable<decimal>? _otherFlows;
  private decimal _powerMeasurement;
  private decimal _flowMeasurement;
  private decimal _pressureMeasurement;

  /// <summary>
  /// Raised after every accepted change to power, flow or pressure. The item itself is passed as
  /// both sender and argument.
  /// </summary>
  public event EventHandler<CompressorMeasurementItemViewModel>? CurvePointChanged;

  public CompressorMeasurementItemViewModel(CompressorMeasurement measurement)
  {
    _measurementId = measurement.Id;
    Index = measurement.Index;
    CompressorId = measurement.CompressorId;
    Name = measurement.Name;
    PowerMeasurement = measurement.PowerMeasurement;
    FlowMeasurement = measurement.FlowMeasurement;
    PressureMeasurement = measurement.PressureMeasurement;
    IsDefaultMeasurement = measurement.IsDefaultMeasurement;

    // Full Load has all three values locked. Unload has only power and flow locked, so its
    // pressure stays editable.
    if (measurement.Name == "Full Load")
    {
      IsLockedPower = true;
      IsLockedFlow = true;
      IsLockedPressure = true;
    } else if (measurement.Name == "Unload (Zero Flow)")
    {
      IsLockedPower = true;
      IsLockedFlow = true;
    }
  }

  /// <summary>
  /// A new point has an empty Guid as its Id, which GetMeasurement copies into the entity. All
  /// three values start unset, so the indexer reports the "required" message until each one is
  /// entered.
  /// </summary>
  public CompressorMeasurementItemViewModel()
  {
    _measurementId = Guid.Empty;
    PowerMeasurement = DefaultDecimal.UnsetValue;
    FlowMeasurement = DefaultDecimal.UnsetValue;
    PressureMeasurement = DefaultDecimal.UnsetValue;
    _dateCreated = DateTime.UtcNow;
  }

  /// <summary>
  /// Call this before the Power or Flow columns are validated with all three values set, because
  /// the indexer dereferences these references. First throws InvalidOperationException if no
  /// sibling has one of the three names.
  /// </summary>
  public void SetDefaultMeasurements(CompressorMeasurementViewModel parent)
  {
    _parent = parent;
    _minimumFlowMeasurement = parent.Measurements.First(x => x.Name == "Minimum Flow");
    _fullLoadMeasurement = parent.Measurements.First(x => x.Name == "Full Load");
    _unloadMeasurement = parent.Measurements.First(x => x.Name == "Unload (Zero Flow)");
  }

  public int Index { get; set; }
  public Guid CompressorId { get; set; }
  public string Name { get; set; }

  public decimal PowerMeasurement
  {
    get => _powerMeasurement;
    set
    {
      // The block runs only when Set returns true. Raising notices for the other two properties
      // makes the UI query their errors again, since the indexer's first check depends on all
      // three values.
      if (Set(ref _powerMeasurement, value))
      {
        RaisePropertyChanged(nameof(FlowMeasurement));
        RaisePropertyChanged(nameof(PressureMeasurement));

        // Other points are checked against Minimum Flow's power, so a change to it makes the
        // parent revalidate every power.
        if (Name == "Minimum Flow")
        {
          _parent?.RevalidateMeasurementPowers();
        }

        RaisePropertyChanged("IsValid");
        _parent?.RevalidateMeasurements();

        OnCurvePointChanged();
      }
    }
  }

  public decimal FlowMeasurement
  {
    get => _flowMeasurement;
    set
    {
      if (Set(ref _flowMeasurement, value))
      {
        RaisePropertyChanged(nameof(PowerMeasurement));
        RaisePropertyChanged(nameof(PressureMeasurement));

        // This item is passed so the parent can check flow uniqueness against the other points.
        _parent?.RevalidateMeasurementFlows(this);
        RaisePropertyChanged("IsValid");
        _parent?.RevalidateMeasurements();

        OnCurvePointChanged();
      }
    }
  }

  public decimal PressureMeasurement
  {
    get => _pressureMeasurement;
    set
    {
      if (Set(ref _pressureMeasurement, value))
      {
        RaisePropertyChanged(nameof(PowerMeasurement));
        RaisePropertyChanged(nameof(FlowMeasurement));

        RaisePropertyChanged("IsValid");
        _parent?.RevalidateMeasurements();

        OnCurvePointChanged();
      }
    }
  }

  public bool IsLockedPower { get; set; }

  public bool IsLockedFlow { get; set; }

  public bool IsLockedPressure { get; set; }

  public bool IsDefaultMeasurement { get; set; }

  /// <summary>
  /// This builds a new entity on each call, copying the stored Id, so an item built from an entity
  /// keeps that entity's Id.
  /// </summary>
  public CompressorMeasurement GetMeasurement()
  {
    var measurement = new CompressorMeasurement();
    measurement.Id = _measurementId;
    measurement.Index = Index;
    measurement.CompressorId = CompressorId;
    measurement.Name = Name;
    measurement.PowerMeasurement = PowerMeasurement;
    measurement.FlowMeasurement = FlowMeasurement;
    measurement.PressureMeasurement = PressureMeasurement;
    measurement.IsDefaultMeasurement = IsDefaultMeasurement;
    return measurement;
  }

  public string this[string columnName]
  {
    get
    {
      var error = string.Empty;
      // This check comes before the per-column checks, so while any value is unset every column
      // shows the same combined message.
      if (PowerMeasurement == DefaultDecimal.UnsetValue ||
        FlowMeasurement == DefaultDecimal.UnsetValue ||
        PressureMeasurement == DefaultDecimal.UnsetValue)
      {
        return "Power, flow, and pressure measurements are required for each point.";
      }

      switch (columnName)
      {
        case nameof(PowerMeasurement):
          // Power rules: Full Load power is the upper bound, and Minimum Flow power is the lower
          // bound for every point except Unload. Example: with Full Load 100 and Minimum Flow 40,
          // a point at 30 gets the "greater than Minimum Flow" message, and one at 110 gets the
          // Full Load message.
          if (_fullLoadMeasurement!.PowerMeasurement == DefaultDecimal.UnsetValue)
          {
            error = "Compressor's Rated Package (kW) is required.";
          } else if (_unloadMeasurement!.PowerMeasurement == DefaultDecimal.UnsetValue)
          {
            error = "Compressor's Rated Unload Power (kW) is required.";
          } else if (PowerMeasurement == DefaultDecimal.UnsetValue)
          {
            error = "Power Measurement is required.";
          } else if (_minimumFlowMeasurement!.PowerMeasurement == DefaultDecimal.UnsetValue)
          {
            error = "Minimum Flow's power is required.";
          } else if (PowerMeasurement > _fullLoadMeasurement!.PowerMeasurement)
          {
            error = "Power Measurement must be less than Full Load Power.";
          } else if (Name != "Unload (Zero Flow)" && PowerMeasurement < _minimumFlowMeasurement!.PowerMeasurement)
          {
            error = "Power Measurement must be greater than Minimum Flow's power.";
          }

          // This runs after the else-if chain and overwrites its result. Example: Minimum Flow at
          // 15 with Unload at 20 passes the chain (15 is not below its own 15) but gets this
          // message.
          if (Name == "Minimum Flow" && PowerMeasurement < _unloadMeasurement!.PowerMeasurement)
          {
            error = "Minimum Flow's Power must be greater than or equal to unload.  ";
          }

          break;
        case nameof(FlowMeasurement):
          if (_fullLoadMeasurement!.FlowMeasurement == DefaultDecimal.UnsetValue)
          {
            error = "Compressor's Rated Package (kW) is required.";
          } else if (_unloadMeasurement!.FlowMeasurement == DefaultDecimal.UnsetValue)
          {
            error = "Compressor's Rated Full Load Capacity is required.";
          } else if (FlowMeasurement == DefaultDecimal.UnsetValue)
          {
            error = "Flow Measurement is required.";
          } else if (_minimumFlowMeasurement!.FlowMeasurement == DefaultDecimal.UnsetValue)
          {
            error = "Minimum Flow's Flow is required.";
          } else if (FlowMeasurement > _fullLoadMeasurement!.FlowMeasurement)
          {
            error = "Flow Measurement must be less than Full Load Flow.";
          } else if (Name != "Unload (Zero Flow)" && FlowMeasurement < _minimumFlowMeasurement!.FlowMeasurement)
          {
            error = "Flow Measurement must be greater than Minimum Flow's Flow.";
          } else if (_otherFlows is {} && _otherFlows.Any(x => x == FlowMeasurement))
          {
            error = "Each flow must be unique.";
          }

          break;
        case nameof(PressureMeasurement):
          // Pressure is checked only against the fixed floor of 50. It has no comparison with
          // sibling points.
          if (PressureMeasurement < 50)
          {
            error = "Pressure must be at least 50.";
          }

          break;
        default: break;
      }

      return error;
    }
  }

  public string Error => null;

  public void ValidatePower()
  {
    RaisePropertyChanged(nameof(PowerMeasurement));
  }

  /// <summary>
  /// This stores the flows of the other points and then raises a change notice for FlowMeasurement,
  /// so the bound UI queries the uniqueness check again.
  /// </summary>
  public void ValidateFlow(IEnumerable<decimal> otherFlows)
  {
    _otherFlows = otherFlows;
    RaisePropertyChanged(nameof(FlowMeasurement));
  }

  protected virtual void OnCurvePointChanged()
  {
    CurvePointChanged?.Invoke(this, this);
  }
}
