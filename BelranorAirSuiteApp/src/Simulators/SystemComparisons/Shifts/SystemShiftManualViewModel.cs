/*
 * Edits a system's shifts as a list of row view models, each wrapping one shift from a
 * SystemShiftSet model. Each add, remove or load changes the model first and then rebuilds the
 * whole row list. Annual hours are summed over the rows that pass IsShiftValid and checked against
 * an 8,760 limit. The IDataErrorInfo indexer reports errors for hours, flows and shift count, and
 * row validity changes are re-raised as Shifts changes so that bindings query it again.
 * GetShiftSet writes the valid rows and the SCFM/ACFM choice back into the same model object it
 * returns.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Shifts
{
    public class SystemShiftManualViewModel : ValidatedViewModel2, IDataErrorInfo, IShiftViewModel
    {
        private Guid _shiftSetId;
        private DateTime _dateCreated;
        private int _validShiftCount;
        private ObservableCollection<SystemShiftItemViewModel> _shifts;
        private decimal _annualHours;
        private bool _isValidAnnualHours;
        private bool _isScfm;
        private RelayCommand<SystemShiftItemViewModel> _removeShiftCommand;

        public SystemShiftManualViewModel()
        {
            InitializeShifts();
        }

        /// <summary>
        /// Starts a new system with placeholder rows and a default shift, then derives the rows and
        /// hours from that model. SCFM is the default flow unit.
        /// </summary>
        private void InitializeShifts()
        {
            ShiftSet = new SystemShiftSet(5);
            ShiftSet.AddPlaceholders(5);
            ShiftSet.SetDefaultShift();
            SetShiftsByShiftSet();
            UpdateAnnualHours();
            IsScfm = true;
        }

        public ObservableCollection<SystemShiftItemViewModel> Shifts
        {
            get => _shifts;
            set => Set(ref _shifts, value);
        }

        public SystemShiftSet ShiftSet { get; set; }
        public decimal AnnualHours
        {
            get => _annualHours;
            set => Set(ref _annualHours, value);
        }

        public bool IsValidAnnualHours
        {
            get => _isValidAnnualHours;
            set => Set(ref _isValidAnnualHours, value);
        }

        public bool IsScfm
        {
            get => _isScfm;
            set
            {
                // FlowUnits is computed from IsScfm, so its change is raised only when Set reports
                // that IsScfm actually changed.
                if (Set(ref _isScfm, value))
                {
                    RaisePropertyChanged(nameof(FlowUnits));
                }
            }
        }

        public string FlowUnits
        {
            get
            {
                if (!IsScfm)
                {
                    return "ACFM";
                }
                else
                {
                    return "SCFM";
                }
            }

        }
        public void SetShiftsByShiftSet()
        {
            // Rebuilds every row from the model, so row view models do not survive an add, a
            // remove or a load.
            this.Shifts = new ObservableCollection<SystemShiftItemViewModel>(ShiftSet.Shifts.Select(x => new SystemShiftItemViewModel(x)));
            foreach (var shift in this.Shifts)
            {
                // Re-raising Shifts makes bindings ask the indexer for the Shifts errors again
                // whenever a row's own validity changes.
                shift.InvalidPropertyCountChanged += (c, e) =>
                {
                    RaisePropertyChanged(nameof(Shifts));
                };
            }
        }

        public RelayCommand AddShiftCommand => new RelayCommand(() =>
        {
            ShiftSet.AddPlaceholder();
            SetShiftsByShiftSet();
        });

        public void UpdateAnnualHours()
        {
                // Only valid rows count. For example, two valid shifts of 8 hours, 5 days a week
                // and 52 weeks a year give 2 × 2,080 = 4,160 hours, which passes the 8,760 limit.
                this.AnnualHours = Shifts.Where(x => x.IsShiftValid()).Sum(x =>
                     ((x.HoursPerShiftValue * x.DaysPerWeekValue * x.WeeksPerYearValue)));
            
            SetIsValidAnnualHours();
            SetValidShiftCount();
        }

        private void SetValidShiftCount()
        {
            var validShiftCount = Shifts.Count(x => x.IsShiftValid());
            // Raises Shifts only when the number of valid rows changes, for example from 0 to 1,
            // so the at-least-one-shift error can clear without a notice on every recompute.
            if(validShiftCount != _validShiftCount)
            {
                RaisePropertyChanged(nameof(Shifts));
            }

            _validShiftCount = validShiftCount;

        }

        public void SetIsValidAnnualHours()
        {
            var isValid = AnnualHours <= 8760;
            IsValidAnnualHours = isValid;
        }

        /// <summary>
        /// Created once and cached, unlike AddShiftCommand, which builds a new command on each get.
        /// Removing rebuilds the rows and recomputes the hours, so the totals and validity match
        /// the shortened list.
        /// </summary>
        public RelayCommand<SystemShiftItemViewModel> RemoveShiftCommand =>
            _removeShiftCommand ?? (_removeShiftCommand = new RelayCommand<SystemShiftItemViewModel>(
                (SystemShiftItemViewModel shift) =>
                {
                    ShiftSet.RemoveShift(shift.GetShift());
                    SetShiftsByShiftSet();
                    UpdateAnnualHours();
                }
            ));

        public SystemShiftSet GetShiftSet()
        {
            // Overwrites the model's shift list with only the valid rows, which drops placeholders
            // and incomplete rows. It returns the same ShiftSet instance, not a copy. Code 4
            // stands for SCFM and 3 for ACFM.
            ShiftSet.Shifts = Shifts.Where(x => x.IsShiftValid()).Select(x => x.GetShift()).ToList();
            ShiftSet.FlowUnitTypeId = IsScfm ? 4 : 3;
            ShiftSet.IsUsingAuditData = false;
            ShiftSet.Id = _shiftSetId;
            ShiftSet.DateCreated = _dateCreated;
            return ShiftSet;
        }
        public void SetSelected(ISimulatorSystem system)
        {
            // SetShifts runs before IsScfm is set, so the rows and hours are loaded first.
            // system.ShiftSet must not be null.
            _shiftSetId = system.ShiftSet.Id;
            SetShifts(system.ShiftSet);
            IsScfm = system.ShiftSet.FlowUnitTypeId == 4;
            _dateCreated = system.ShiftSet.DateCreated;
        }

        public void SetShifts(ISystemShiftSet shiftSet)
        {
            // Keeps the current ShiftSet object and replaces only its shifts, sorted by Index so
            // the rows appear in stored order.
            ShiftSet.Shifts =
                shiftSet.Shifts.OrderBy(x => x.Index).ToList();
            SetShiftsByShiftSet();
            UpdateAnnualHours();
            ValidateProperty(nameof(Shifts),ValidateShiftFlows, "All shifts must have a valid flow");
        }

        public string this[string columnName]
        {
            get
            {
                // Each Validate predicate returns true when its rule is broken. Column names other
                // than the two handled here return an empty string.
                var result = string.Empty;
                switch (columnName)
                {
                    case nameof(AnnualHours):
                        // Refreshes IsValidAnnualHours first, so the check uses the current
                        // AnnualHours even if that value was set without UpdateAnnualHours.
                        SetIsValidAnnualHours();
                        result = ValidateProperty(nameof(AnnualHours), ValidateAnnualHours, "Annual hours must be less than or equal to 8,760");
                        break;
                    case nameof(Shifts):
                        result = ValidateProperty(nameof(Shifts), ValidateShiftFlows, "All shifts must have a valid flow");
                        // The shift-count check runs only when the flow check returned no message,
                        // so at most one Shifts error shows at a time.
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            result = ValidateProperty(nameof(Shifts), ValidateShiftCount, "System must have at least one shift");
                        }
                        break;
                }

                return result;
            }
        }

        private bool ValidateAnnualHours()
        {
            var result = IsValidAnnualHours == false;
            return result;
        }

        private bool ValidateShiftFlows()
        {
            // Flags any valid row that has a negative RequiredFlow or a blank name. Invalid rows
            // are ignored here, just as GetShiftSet leaves them out.
            var result = Shifts.Any(x => x.IsShiftValid() && (x.RequiredFlow < 0 ||  string.IsNullOrWhiteSpace(x.ShiftName)));
            return result;
        }

        private bool ValidateShiftCount()
        {
            // True when no row passes IsShiftValid, including when the list is empty.
            var result = !(Shifts.Any(x => x.IsShiftValid()));
            return result;
        }

        /// <summary>
        /// No object-level error is reported; every message comes from the per-property indexer.
        /// </summary>
        public string Error => string.Empty;
    }
}
