/*
 * Wraps one Shift for editing, exposing hours per shift, days per week and weeks per year both as
 * text for binding and as decimals parsed from that text. Each accepted text change writes the
 * parsed value straight back into the wrapped Shift and re-raises the other two fields so their
 * errors refresh. Unparsable text reads as DefaultDecimal.UnsetValue, and while any field is unset
 * the indexer reports no errors.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    public class ShiftItemViewModel : App.ViewModel.ValidatedViewModel2, IDataErrorInfo
    {
        private readonly Shift _shift;

        /// <summary>
        /// The constructor goes through the Value setters, so each number is formatted with
        /// "0.####" and written back to the shift; e.g. an HoursPerShift of 8.00001 becomes the
        /// text "8" and the shift then holds 8.
        /// </summary>
        public ShiftItemViewModel(Shift shift)
        {
            _shift = shift;
            ShiftNumber = shift.ShiftNumber;
            HoursPerShiftValue = shift.HoursPerShift;
            DaysPerWeekValue = shift.DaysPerWeek;
            WeeksPerYearValue = shift.WeeksPerYear;
        }

        public int ShiftNumber { get; set; }

        private string _hoursPerShift;
        public string HoursPerShift
        {
            get => _hoursPerShift;
            set
            {
                if (!Set(ref _hoursPerShift, value)) return;
                // Weekly-hour errors on DaysPerWeek depend on this field, so the other fields are
                // re-raised to make the view query their errors again.
                RaisePropertyChanged("DaysPerWeek");
                RaisePropertyChanged("WeeksPerYear");
                _shift.HoursPerShift = HoursPerShiftValue;
            }
        }

        public decimal HoursPerShiftValue
        {
            // Text that Decimal.TryParse rejects, including an empty string, yields
            // DefaultDecimal.UnsetValue rather than zero.
            get => Decimal.TryParse(_hoursPerShift, out var parsedValue) ? parsedValue : DefaultDecimal.UnsetValue;
            set => HoursPerShift = value == DefaultDecimal.UnsetValue ? string.Empty : value.ToString("0.####");
        }

        private string _daysPerWeek;
        public string DaysPerWeek
        {
            get => _daysPerWeek;
            set
            {
                if (!Set(ref _daysPerWeek, value)) return;
                RaisePropertyChanged("HoursPerShift");
                RaisePropertyChanged("WeeksPerYear");
                _shift.DaysPerWeek = DaysPerWeekValue;
            }
        }

        public decimal DaysPerWeekValue
        {
            get => Decimal.TryParse(_daysPerWeek, out var parsedValue) ? parsedValue : DefaultDecimal.UnsetValue;
            set => DaysPerWeek = value == DefaultDecimal.UnsetValue ? string.Empty : value.ToString("0.####");
        }

        private string _weeksPerYear;
        public string WeeksPerYear
        {
            get => _weeksPerYear;
            set
            {
                if (!Set(ref _weeksPerYear, value)) return;
                RaisePropertyChanged("HoursPerShift");
                RaisePropertyChanged("DaysPerWeek");
                _shift.WeeksPerYear = WeeksPerYearValue;
            }
        }

        public decimal WeeksPerYearValue
        {
            get => Decimal.TryParse(_weeksPerYear, out var parsedValue) ? parsedValue : DefaultDecimal.UnsetValue;
            set => WeeksPerYear = value == DefaultDecimal.UnsetValue ? string.Empty : value.ToString("0.####");
        }

        /// <summary>
        /// Builds a Shift with every measure set to DefaultDecimal.UnsetValue, which the view model
        /// shows as blank fields.
        /// </summary>
        public static Shift CreatePlaceholder(int number)
        {
            return new Shift
            {
                ShiftNumber = number,
                HoursPerShift = DefaultDecimal.UnsetValue,
                DaysPerWeek = DefaultDecimal.UnsetValue,
                WeeksPerYear = DefaultDecimal.UnsetValue
            };
        }

        public bool IsValidWeeklyHours()
        {
            // 168 is 24 × 7; e.g. 12 hours over 7 days gives 84 and passes, while 24 hours over 8
            // days gives 192 and fails.
            return HoursPerShiftValue * DaysPerWeekValue <= 168;
        }

        public bool IsShiftValid()
        {
            // Requires all three values to be positive, weekly hours within 168 and annual hours
            // within 8760; e.g. 8 × 5 × 52 = 2080 passes, while 24 × 7 × 53 = 8904 fails only the
            // annual cap.
            return HoursPerShiftValue > 0 && DaysPerWeekValue > 0 && WeeksPerYearValue > 0 &&
                   HoursPerShiftValue * DaysPerWeekValue <=
                   168 && (HoursPerShiftValue * DaysPerWeekValue) * WeeksPerYearValue <= 8760;
        }

        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;

                // Errors are suppressed until all three fields parse, so a partly filled shift
                // shows no messages.
                if (HoursPerShiftValue == DefaultDecimal.UnsetValue || DaysPerWeekValue == DefaultDecimal.UnsetValue || WeeksPerYearValue == DefaultDecimal.UnsetValue)
                {
                    return result;
                }

                switch (columnName)
                {
                    case "HoursPerShift":
                        // Each predicate returns true in the failing case; the weekly check runs
                        // only when the positivity check left the result empty.
                        result = ValidateProperty("HoursPerShift", ValidateHoursPerShift,
                            "Hours per shift must be greater than 0");
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            result = ValidateProperty("HoursPerShift", ValidateWeeklyHours,
                                "Hours per week must be less than or equal to 168");
                        }

                        break;
                    case "DaysPerWeek":
                        result = ValidateProperty("DaysPerWeek", ValidateDaysPerWeek,
                            "Days per week must be greater than 0");
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            result = ValidateProperty("DaysPerWeek", ValidateWeeklyHours,
                                "Hours per week must be less than or equal to 168");
                        }

                        break;
                    case "WeeksPerYear":
                        // Weeks per year is checked only for being positive; the annual cap in
                        // IsShiftValid has no field error.
                        result = ValidateProperty("WeeksPerYear", ValidateWeeksPerYear,
                            "Weeks per year must be greater than 0.");
                        break;
                }

                return result;
            }
        }

        private bool ValidateHoursPerShift()
        {
            return HoursPerShiftValue <= 0;
        }

        private bool ValidateWeeklyHours()
        {
            return !IsValidWeeklyHours();
        }

        private bool ValidateDaysPerWeek()
        {
            return DaysPerWeekValue <= 0;
        }
        private bool ValidateWeeksPerYear()
        {
            return WeeksPerYearValue <= 0;
        }

        public string Error => string.Empty;
    }
}
