using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.AuditModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    /// <summary>
    /// Backs the audit's shift tab; wraps a ShiftSet model and keeps Shifts, AnnualHours and the
    /// validity flags derived from it.
    /// </summary>
    public class AuditShiftViewModel : ValidatedViewModel2, IDataErrorInfo, IAuditShiftViewModel
    {
        /// <summary>
        /// Last seen count of valid shifts; only used to detect a change, so the graph is refreshed
        /// when shifts become valid or invalid.
        /// </summary>
        private int _validShiftCount;
        private System.Collections.ObjectModel.ObservableCollection<ShiftItemViewModel> _shifts;
        private ShiftSet _shiftSet;
        private decimal _annualHours;
        private bool _isValidAnnualHours;
        private bool _isShiftManualOverride;
        private bool _isSufficientAuditData;
        private RelayCommand<ShiftItemViewModel> _removeShiftCommand;

        public AuditShiftViewModel()
        {
            InitializeShifts();
        }

        #region PRIVATE METHODS
        /*
         * INITIALIZATION
         */
        /// <summary>
        /// Initializes and default to 5 placeholders in Shift Set
        /// </summary>
        private void InitializeShifts()
        {
            // A fresh set gets five placeholders and a default shift, so the view never starts
            // empty.
            _shiftSet = new ShiftSet();
            _shiftSet.AddPlaceholders(5);
            _shiftSet.SetDefaultShift();

            // Shifts must be built before UpdateAnnualHours, which reads Shifts and would throw on
            // a null collection.
            SetShiftsByShiftSet();
            UpdateAnnualHours();
        }
        #endregion

        #region PROPERTIES

        /// <summary>
        /// List of Shifts in an audit
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ShiftItemViewModel> Shifts
        {
            get { return _shifts; }
            set { Set(ref _shifts, value); }
        }

        /// <summary>
        /// Collection of Audit Shifts
        /// </summary>
        public ShiftSet ShiftSet
        {
            get { return _shiftSet; }
            set { Set(ref _shiftSet, value); }
        }

        /// <summary>
        /// Total Annual Hours of Operation (8760 max)
        /// </summary>
        public decimal AnnualHours
        {
            get { return _annualHours; }
            set { Set(ref _annualHours, value); }
        }

        /// <summary>
        /// Do the annual hours stay under 8760?
        /// </summary>
        public bool IsValidAnnualHours
        {
            get { return _isValidAnnualHours; }
            set { Set(ref _isValidAnnualHours, value); }
        }

        /// <summary>
        /// Does the user allow manual overrides?
        /// </summary>
        public bool IsShiftManualOverride
        {
            get { return _isShiftManualOverride; }
            set { Set(ref _isShiftManualOverride, value); }
        }

        /// <summary>
        /// Do we have sufficient data to show load data?
        /// </summary>
        public bool IsSufficientAuditData
        {
            get { return _isSufficientAuditData; }
            set { Set(ref _isSufficientAuditData, value); }
        }

        #endregion

        #region COMMANDS
        /*
         * SHIFT SET UP
         */
        /// <summary>
        /// Sets the list of shifts from the shift set
        /// </summary>
        public void SetShiftsByShiftSet()
        {
            // Rebuilds every row view model from the model, ordered by ShiftNumber, so rows follow
            // shift numbers rather than insertion order. Any state held only in the old row view
            // models is lost.
            Shifts = new System.Collections.ObjectModel.ObservableCollection<ShiftItemViewModel>(_shiftSet.Shifts
                .OrderBy(x => x.ShiftNumber).Select(x => new ShiftItemViewModel(x)));

            // The new rows need their own handlers; raising Shifts re-runs the "at least one
            // shift" validation when a row's error count changes.
            foreach (var shift in Shifts)
            {
                shift.InvalidPropertyCountChanged += (c, e) => RaisePropertyChanged(nameof(Shifts));
            }
        }

        /// <summary>
        /// Adds a shift placeholder. Max of 5.
        /// </summary>
        public RelayCommand AddShiftCommand
        {
            get
            {
                // A new command is built on every get, unlike the cached remove command. Annual
                // hours are not recomputed here, since a placeholder row is not expected to count
                // as a valid shift.
                return new RelayCommand(() =>
                {
                    ShiftSet.AddPlaceholder();

                    SetShiftsByShiftSet();
                });
            }
        }

        /// <summary>
        /// Gets the corrected sum of the shifts annual hours
        /// </summary>
        public void UpdateAnnualHours()
        {
            // Only valid shifts count. Example: 8 h x 5 days x 52 weeks = 2,080 hours; three such
            // shifts give 6,240.
            AnnualHours = Shifts.Where(x => x.IsShiftValid()).Sum(x => x.HoursPerShiftValue *
                x.DaysPerWeekValue * x.WeeksPerYearValue);

            // Validity and the shift count both read the new AnnualHours and Shifts, so they must
            // run after the sum.
            SetIsValidAnnualHours();
            SetValidShiftCount();
        }

        /// <summary>
        /// Where the valid shifts count is different, raises the property changed event in order to update the graph.
        /// </summary>
        private void SetValidShiftCount()
        {
            var validShiftCount = Shifts.Count(x => x.IsShiftValid());

            // Raises only on a change in count, not on every edit, to avoid redrawing the graph
            // needlessly.
            if (validShiftCount != _validShiftCount)
            {
                RaisePropertyChanged(nameof(Shifts));
            }

            _validShiftCount = validShiftCount;
        }

        /// <summary>
        /// Annual hours of operation must be less than or equal to 8760
        /// </summary>
        public void SetIsValidAnnualHours()
        {
            // 8,760 is 24 x 365; the limit is inclusive, so exactly 8,760 is valid.
            var validAnnualHours = AnnualHours <= 8760m;

            IsValidAnnualHours = validAnnualHours;
        }

        /// <summary>
        /// Removes a shift entity from the shift set, sets the new shift list of view models
        /// and updates the annual hours of operation.
        /// </summary>
        public RelayCommand<ShiftItemViewModel> RemoveShiftCommand
        {
            get
            {
                return _removeShiftCommand ?? (_removeShiftCommand = new RelayCommand<ShiftItemViewModel>(shift =>
                       {
                           // Removal is keyed by ShiftNumber, then the row list is rebuilt and
                           // hours recomputed so the total drops the removed shift.
                           ShiftSet.RemoveShift(shift.ShiftNumber);
                           SetShiftsByShiftSet();
                           UpdateAnnualHours();
                       }));
            }
        }

        /// <summary>
        /// Returns the model's audit shift set.
        /// </summary>
        /// <returns></returns>
        public ShiftSet GetShiftSet()
        {
            // Copies the view's override flag onto the model before handing it out, so callers get
            // the current setting.
            ShiftSet.IsShiftManualOverride = IsShiftManualOverride;

            return ShiftSet;
        }

        /// <summary>
        /// Sets the view models lists and value types from an existing <code>ShiftSet</code>
        /// </summary>
        /// <param name="existingAuditShiftSet"></param>
        /// <param name="isSufficientAuditData"></param>
        public void SetShifts(ShiftSet existingAuditShiftSet, bool isSufficientAuditData)
        {
            // Replaces the whole set; rows and hours are rebuilt from it before the override flag
            // is read back.
            ShiftSet = existingAuditShiftSet;

            SetShiftsByShiftSet();
            UpdateAnnualHours();

            IsShiftManualOverride = ShiftSet.IsShiftManualOverride;

            // Runs last because insufficient data forces IsShiftManualOverride to true, overriding
            // the value just loaded from the set.
            SetIsInsufficientData(isSufficientAuditData);
        }
        #endregion

        #region VALIDATION
        /// <summary>Gets the error message for the property with the given name.</summary>
        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;

                switch (columnName)
                {
                    case nameof(AnnualHours):

                        // Recomputes the flag first so the error reflects the current AnnualHours
                        // even if it was set directly.
                        SetIsValidAnnualHours();
                        result = ValidateProperty(nameof(AnnualHours), ValidateAnnualHours,
                            "Annual hours must be less than or equal to 8,760");

                        break;

                    case nameof(Shifts):

                        result = ValidateProperty(nameof(Shifts), ValidateShiftCount,
                            "System must have at least one shift");
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Checks to see if the value for the current property.
        /// </summary>
        private bool ValidateAnnualHours()
        {
            // Returns true when the property is in error, as ValidateProperty is given the failing
            // condition.
            return !IsValidAnnualHours;
        }

        /// <summary>
        /// There must be at least one shift to continue
        /// </summary>
        /// <returns></returns>
        private bool ValidateShiftCount()
        {
            // Placeholders or incomplete rows do not count; at least one row must pass
            // IsShiftValid.
            return !Shifts.Any(x => x.IsShiftValid());
        }

        /// <summary>Gets an error message indicating what is wrong with this object.</summary>
        /// <returns>An error message indicating what is wrong with this object. The default is an empty string ("").</returns>
        public string Error => string.Empty;

        /// <summary>
        /// If the shift tab's data is insufficient, show the load profile and disable the shift set.
        /// </summary>
        /// <param name="isSufficientAuditData"></param>
        public void SetIsInsufficientData(bool isSufficientAuditData)
        {
            IsSufficientAuditData = isSufficientAuditData;

            if (!IsSufficientAuditData)
            {
                // Without sufficient data, manual override is forced on; sufficient data leaves
                // the current setting unchanged.
                IsShiftManualOverride = true;
            }
        }
        #endregion
    }
}
