/*
 * Edits one shift through text boxes for hours per shift, days per week and weeks per year, and
 * writes each parsed number back into the wrapped SystemShift as soon as the text changes. Each
 * numeric field has a string property for editing and a decimal Value companion. The companion
 * parses the text, and when set it formats a number back into the string property. The constructor
 * loads the shift through that same path. The indexer reports per-column errors, while
 * IsShiftValid adds the yearly limit and decides whether the name and flow errors appear. No error
 * shows until all three numbers are set.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using System.ComponentModel;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Shifts
{
    /// <summary>
    /// Wraps one SystemShift; every edit is written straight into that same instance, which
    /// GetShift returns.
    /// </summary>
    public class SystemShiftItemViewModel : ValidatedViewModel2, IDataErrorInfo
    {
        /// <summary>
        /// This is the caller's own instance, and the setters change it in place, so the caller
        /// sees every edit even before GetShift is called.
        /// </summary>
        private readonly SystemShift _shift;
        private string _shiftName;
        private decimal _requiredFlow;
        /// <summary>
        /// The numeric parts are kept as raw text, so partial or invalid input stays in the box
        /// while the shift receives DefaultDecimal.UnsetValue.
        /// </summary>
        private string _hoursPerShift;
        private string _daysPerWeek;
        private string _weeksPerYear;

        public SystemShiftItemViewModel(SystemShift shift)
        {
            _shift = shift;
            // Loading goes through the public setters, so each number is formatted and written
            // back to _shift. For example, an hours value of 7.12346 becomes "7.1235", and the
            // shift is overwritten with 7.1235. An unset value becomes empty text, which parses
            // back to unset.
            this.ShiftName = shift.ShiftName;
            this.RequiredFlow = shift.RequiredFlow;
            this.HoursPerShiftValue = shift.HoursPerShift;
            this.DaysPerWeekValue = shift.DaysPerWeek;
            this.WeeksPerYearValue = shift.WeeksPerYear;
        }

        public string ShiftName
        {
            get => _shiftName;
            set
            {
                // The wrapped shift is updated only when Set reports a change, so assigning the
                // same text again writes nothing.
                if (Set(ref _shiftName, value))
                {
                    _shift.ShiftName = _shiftName;
                }
            }
        }

        public decimal RequiredFlow
        {
            get => _requiredFlow;
            set
            {
                // Flow is already a decimal, so it has no text companion and is copied to the
                // shift directly without sibling notifications.
                if (Set(ref _requiredFlow, value))
                {
                    _shift.RequiredFlow = _requiredFlow;
                }
            }
        }

        public string HoursPerShift
        {
            get => _hoursPerShift;
            set
            {
                if (Set(ref _hoursPerShift, value))
                {
                    // Raising the sibling properties makes WPF validate them again, because their
                    // errors depend on this field.
                    RaisePropertyChanged(nameof(DaysPerWeek));
                    RaisePropertyChanged(nameof(WeeksPerYear));
                    RaisePropertyChanged(nameof(RequiredFlow));
                    RaisePropertyChanged(nameof(ShiftName));
                    // Writes the parsed value, so text that does not parse is stored as
                    // DefaultDecimal.UnsetValue.
                    _shift.HoursPerShift = HoursPerShiftValue;
                }
            }
        }

        public decimal HoursPerShiftValue
        {
            get
            {
                // Parsing follows the current culture; empty or non-numeric text gives
                // DefaultDecimal.UnsetValue.
                if (decimal.TryParse(_hoursPerShift, out var result))
                {
                    return result;
                }
                else
                {
                    return DefaultDecimal.UnsetValue;
                }
            }

            // The unset value shows as an empty box; other values show up to four decimals, for
            // example 7.5 displays as "7.5".
            set => this.HoursPerShift = value == DefaultDecimal.UnsetValue ? string.Empty : value.ToString("0.####");
        }

        public string DaysPerWeek
        {
            get => _daysPerWeek;
            set
            {
                // This follows the same pattern as HoursPerShift. The siblings are raised again
                // because the weekly-hours error and the all-set check in the indexer read this
                // field.
                if (Set(ref _daysPerWeek, value))
                {
                    RaisePropertyChanged(nameof(HoursPerShift));
                    RaisePropertyChanged(nameof(WeeksPerYear));
                    RaisePropertyChanged(nameof(RequiredFlow));
                    RaisePropertyChanged(nameof(ShiftName));
                    _shift.DaysPerWeek = DaysPerWeekValue;
                }
            }
        }

        public decimal DaysPerWeekValue
        {
            get
            {

                // Parsing depends on the culture, as in HoursPerShiftValue, so text such as "5
                // days" yields the unset value.
                if (decimal.TryParse(_daysPerWeek, out var result))
                {

                    return result;
                }

                else
                {
                    return DefaultDecimal.UnsetValue;
                }
            }

            set => this.DaysPerWeek = value == DefaultDecimal.UnsetValue ? string.Empty : value.ToString("0.####");
        }


        public string WeeksPerYear
        {
            get => _weeksPerYear;
            set
            {
                // Weeks per year has no weekly check of its own, but it feeds IsShiftValid, which
                // controls the name and flow errors, so those are raised again too.
                if (Set(ref _weeksPerYear, value))
                {
                    RaisePropertyChanged(nameof(HoursPerShift));
                    RaisePropertyChanged(nameof(DaysPerWeek));
                    RaisePropertyChanged(nameof(RequiredFlow));
                    RaisePropertyChanged(nameof(ShiftName));
                    _shift.WeeksPerYear = WeeksPerYearValue;
                }
            }
        }

        public decimal WeeksPerYearValue
        {
            get
            {

                if (decimal.TryParse(_weeksPerYear, out var result))
                {

                    return result;
                }
                else
                {
                    return DefaultDecimal.UnsetValue;
                }
            }

            set => this.WeeksPerYear = value == DefaultDecimal.UnsetValue ? string.Empty : value.ToString("0.####");
        }

        /// <summary>
        /// Builds a Shift with the caller's number and all three numeric parts unset. Other members
        /// keep their defaults, and nothing wraps it in this view model.
        /// </summary>
        public static Shift CreatePlaceholder(int number)
        {
            var result = new Shift
            {
                ShiftNumber = number,
                HoursPerShift = DefaultDecimal.UnsetValue,
                DaysPerWeek = DefaultDecimal.UnsetValue,
                WeeksPerYear = DefaultDecimal.UnsetValue
            };

            return result;
        }

        public bool IsValidWeeklyHours()
        {
            // 168 is 24 × 7, the hours in a week; for example 12 h × 7 days = 84 passes.
            var result = (HoursPerShiftValue * DaysPerWeekValue) <= 168;

            return result;
        }

        /// <summary>
        /// Combines the per-field checks with the weekly limit and a yearly limit of 8760, which is
        /// 365 × 24. For example, 8 h × 5 days × 52 weeks = 2080 passes, while 24 × 7 × 53 = 8904
        /// fails even though 168 hours a week passes.
        /// </summary>
        public bool IsShiftValid()
        {
            // Every part must be positive, so a placeholder holding unset values never counts as
            // valid.
            var isValid = HoursPerShiftValue > 0 &&
                    DaysPerWeekValue > 0 &&
                    WeeksPerYearValue > 0 &&
                    (HoursPerShiftValue * DaysPerWeekValue) <= 168 &&
                    (HoursPerShiftValue * DaysPerWeekValue * WeeksPerYearValue) <= 8760;

            return isValid;
        }

        public SystemShift GetShift()
        {
            // Returns the live wrapped instance, which already holds every edit, including the
            // unset value for any field whose text did not parse.
            return _shift;
        }

        /// <summary>
        /// This is the IDataErrorInfo lookup by property name. A non-empty string is the error
        /// shown for that column, and any other name falls through the switch to an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;
                // While any numeric field is still unset, no field shows an error, so blank rows
                // stay quiet.
                if (HoursPerShiftValue == DefaultDecimal.UnsetValue
                    || DaysPerWeekValue == DefaultDecimal.UnsetValue
                    || WeeksPerYearValue == DefaultDecimal.UnsetValue)
                    return result;

                switch (columnName)
                {
                    // A missing name is reported only when the numbers form a valid shift, as
                    // ValidateShiftName requires.
                    case nameof(this.ShiftName):

                        result = this.ValidateProperty(nameof(ShiftName), ValidateShiftName, "Shift name is required");
                        break;

                    case nameof(this.HoursPerShift):
                        result = this.ValidateProperty(nameof(HoursPerShift), ValidateHoursPerShift, "Hours per shift must be greater than 0");
                        if (!string.IsNullOrWhiteSpace(result)) break;
                        // The weekly-hours result is returned as the error text when the earlier
                        // check passes.
                        result = this.ValidateProperty(nameof(HoursPerShift), ValidateWeeklyHours, "Hours per week must be less than or equal to 168");
                        break;

                    case nameof(this.DaysPerWeek):
                        result = this.ValidateProperty(nameof(DaysPerWeek), ValidateDaysPerWeek, "Days per week must be greater than 0");
                        if (!string.IsNullOrWhiteSpace(result)) break;
                        result = this.ValidateProperty(nameof(DaysPerWeek), ValidateWeeklyHours, "Hours per week must be less than or equal to 168");
                        break;
                    case nameof(this.WeeksPerYear):
                        // Only positivity is checked here. The yearly 8760 limit never appears as
                        // a column error and only acts through IsShiftValid.
                        result = this.ValidateProperty(nameof(WeeksPerYear), ValidateWeeksPerYear, "Weeks per year must be greater than 0.");
                        break;
                    case nameof(this.RequiredFlow):
                        result = this.ValidateProperty(nameof(RequiredFlow), ValidateRequiredFlow,
                            "Required flow must be at least 0.");
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Each Validate method returns true for the failing condition that matches the message
        /// passed with it in the indexer.
        /// </summary>
        private bool ValidateShiftName()
        {
            // A blank name is an error only on an otherwise valid shift.
            var result =  string.IsNullOrWhiteSpace(ShiftName) && IsShiftValid();
            return result;
        }

        private bool ValidateHoursPerShift()
        {
            var result = HoursPerShiftValue <= decimal.Zero;
            return result;
        }

        private bool ValidateWeeklyHours()
        {
            // The result is inverted so that true means the 168-hour weekly limit is exceeded,
            // matching the other predicates.
            var isValid = !IsValidWeeklyHours();
            return isValid;
        }

        private bool ValidateDaysPerWeek()
        {
            var result = DaysPerWeekValue <= decimal.Zero;
            return result;
        }

        private bool ValidateWeeksPerYear()
        {
            var result =  WeeksPerYearValue <= decimal.Zero;
            return result;
        }

        private bool ValidateRequiredFlow()
        {
            // Negative flow is flagged only on an otherwise valid shift, so a row with a bad
            // number shows that number's error instead of the flow error.
            var result =  RequiredFlow < decimal.Zero && IsShiftValid();
            return result;
        }

        /// <summary>
        /// There is no object-level error, so every message comes from the per-column indexer.
        /// </summary>
        public string Error => string.Empty;
    }
}
