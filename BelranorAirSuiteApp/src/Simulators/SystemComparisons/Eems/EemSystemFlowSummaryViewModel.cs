namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Eems
{
  using GalaSoft.MvvmLight;

  /// <summary>
  /// The eem system flow summary view model.
  /// </summary>
  public class EemSystemFlowSummaryViewModel: ViewModelBase
  {
    /// <summary>
    /// The three flow values live in backing fields so that Set can raise PropertyChanged only when
    /// a value actually changes.
    /// </summary>
    private decimal _minimumFlow;

    private decimal _averageFlow;

    private decimal _maximumFlow;

    /// <summary>
    /// Initializes a new instance of the <see cref="EemSystemFlowSummaryViewModel"/> class. 
    /// </summary>
    public EemSystemFlowSummaryViewModel()
    {
      // New summaries start at 5, 15 and 25, so minimum is below average and average is below
      // maximum. No setter enforces that order.
      MinimumFlow = 5;
      AverageFlow = 15;
      MaximumFlow = 25;
    }

    #region public properties

    /// <summary>
    /// Gets or sets the minimum flow.
    /// </summary>
    public decimal MinimumFlow
    {
      get => _minimumFlow;

      // Set compares the new value with the old one and notifies bindings only on a change.
      // Assigning the same value again raises nothing.
      set => Set(ref _minimumFlow, value);
    }

    /// <summary>
    /// Gets or sets the average flow.
    /// </summary>
    public decimal AverageFlow
    {
      get => _averageFlow;

      set => Set(ref _averageFlow, value);
    }

    /// <summary>
    /// Gets or sets the maximum flow.
    /// </summary>
    public decimal MaximumFlow
    {
      get => _maximumFlow;

      set => Set(ref _maximumFlow, value);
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
    /// The <see cref="EemSystemFlowSummaryViewModel"/>.
    /// </returns>
    public EemSystemFlowSummaryViewModel Copy()
    {
      // Copies all three flow values into a fresh instance, so edits to the copy do not reach this
      // summary.
      return new EemSystemFlowSummaryViewModel { MinimumFlow = MinimumFlow, AverageFlow = AverageFlow, MaximumFlow = MaximumFlow };
    }
  }
}
