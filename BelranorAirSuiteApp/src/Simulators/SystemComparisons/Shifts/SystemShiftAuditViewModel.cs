/*
 * Holds the identity of a system's audit-based shift set and builds an audit-flagged set from it
 * on request, without keeping any editable shifts. SetSelected must run before GetShiftSet, or the
 * set carries default id and date values. The unlock command only raises ShiftsUnlocked, so any
 * change of view is left to whoever listens.
 */
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Shifts
{
    using EventArgs = System.EventArgs;
    public class SystemShiftAuditViewModel : ValidatedViewModel2, IShiftViewModel
    {
        private Guid _shiftSetId;
        private DateTime _dateCreated;
        private ObservableCollection<SystemShiftItemViewModel> _shifts;

        public SystemShiftAuditViewModel()
        {
           
        }

        public event EventHandler ShiftsUnlocked;
        public ObservableCollection<SystemShiftItemViewModel> Shifts
        {
            get => _shifts;
            set => Set(ref _shifts, value);
        }

        public RelayCommand UnlockCommand =>
            new RelayCommand(OnShiftsUnlocked);

        public SystemShiftSet GetShiftSet()
        {
            var set = new SystemShiftSet();
            set.Id = _shiftSetId;
            set.IsUsingAuditData = true;
            // 4 is the flow unit code the manual view model writes for SCFM. Shifts is left as an
            // empty list, so no shift rows go back with this set.
            set.FlowUnitTypeId = 4;
            set.DateCreated = _dateCreated;
            set.Shifts = new List<SystemShift>();
            return set;
        }

        public void SetSelected(ISimulatorSystem system)
        {
            // Reads system.ShiftSet without a null check, so the selected system must carry a
            // shift set.
            _shiftSetId = system.ShiftSet.Id;
            _dateCreated = system.ShiftSet.DateCreated;
        }

        protected virtual void OnShiftsUnlocked()
        {
            ShiftsUnlocked?.Invoke(this, EventArgs.Empty);
        }

    }
}
