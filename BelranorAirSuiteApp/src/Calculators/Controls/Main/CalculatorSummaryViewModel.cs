/*
 * Holds the editable summary fields of one calculator for binding and writes each real change
 * straight through to that calculator. SetSummary attaches the calculator and copies its values
 * in. After that, every setter whose value actually changes updates the calculator as well,
 * because MvvmLight's Set returns true only on a change. Name, PerformedBy, Description and Memo
 * changes also raise CalculatorSummaryChanged, while CalculationDate only refreshes IsCalculated.
 */
namespace Belranor.AirSuite.App.Calculators.Controls.Main
{
    using System;
    using GalaSoft.MvvmLight;
    using Service.Models.Calculators;

    public class CalculatorSummaryViewModel : ViewModelBase
    {
        public event EventHandler CalculatorSummaryChanged;

        /// <summary>
        /// Null until SetSummary runs, so any setter given a new value before then dereferences a
        /// null reference.
        /// </summary>
        private ICalculator _calculator;

        public CalculatorSummaryViewModel()
        {
        }

        public string Name
        {
            get => _name;
            set
            {
                if (Set(ref _name, value))
                {
                    _calculator.Name = _name;
                    OnCalculatorSummaryChanged();
                }
            }
        }
        private string _name;

        public string PerformedBy
        {
            get => _performedBy;
            set
            {
                if (Set(ref _performedBy, value))
                {
                    _calculator.PerformedBy = _performedBy;
                    OnCalculatorSummaryChanged();
                }
            }
        }
        private string _performedBy;

        /// <summary>
        /// An unset DateTime equals DateTime.MinValue, so a calculator with no stored date reads as
        /// not calculated.
        /// </summary>
        public bool IsCalculated => CalculationDate > DateTime.MinValue;

        public DateTime CalculationDate
        {
            get => _calculationDate;
            set
            {
                if (Set(ref _calculationDate, value))
                {
                    _calculator.CalculationDate = _calculationDate;
                    RaisePropertyChanged(nameof(IsCalculated));
                }
            }
        }
        private DateTime _calculationDate;

        public string Description
        {
            get => _description;
            set
            {
                if (Set(ref _description, value))
                {
                    _calculator.Description = _description;
                    OnCalculatorSummaryChanged();
                }
            }
        }
        private string _description;

        public string Memo
        {
            get => _memo;
            set
            {
                if (Set(ref _memo, value))
                {
                    _calculator.Memo = _memo;
                    OnCalculatorSummaryChanged();
                }
            }
        }
        private string _memo;

        public void SetSummary(ICalculator calculator)
        {
            // Assigned before the property copies below, because each of those setters writes to
            // _calculator.
            _calculator = calculator;

            // Each copy raises notifications only where the value differs from what this view
            // model held; switching between two calculators with equal names fires nothing for
            // Name.
            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;
        }

        /// <summary>
        /// Stores today's date with no time part, so a second call on the same day changes nothing
        /// and raises no notification.
        /// </summary>
        public void SetCalculationDate()
        {
            CalculationDate = DateTime.Today;
        }

        protected virtual void OnCalculatorSummaryChanged()
        {
            CalculatorSummaryChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
