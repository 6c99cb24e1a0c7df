/*
 * Read-only counterpart of the audit view model: it copies only the id and creation date from the
 * selected system and returns a new audit-flagged set with SCFM flow units (code 4) and no shifts.
 * It has no command or event, so nothing here lets the user unlock or edit the shifts.
 */
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Shifts
{
    public class SystemShiftLockedViewModel : ValidatedViewModel2, IShiftViewModel
    {
        private Guid _shiftSetId;
        private DateTime _dateCreated;
        private ObservableCollection<SystemShiftItemViewModel> _shifts;

        public SystemShiftLockedViewModel()
        {
        }

        public ObservableCollection<SystemShiftItemViewModel> Shifts
        {
            get => _shifts;
            set => Set(ref _shifts, value);
        }

        public SystemShiftSet GetShiftSet()
        {
            var set = new SystemShiftSet();
            set.Id = _shiftSetId;
            set.IsUsingAuditData = true;
            set.FlowUnitTypeId = 4;
            set.DateCreated = _dateCreated;
            set.Shifts = new List<SystemShift>();
            return set;
        }

        /// <summary>
        /// Expects system.ShiftSet to be non-null, and keeps only its id and creation date.
        /// </summary>
        public void SetSelected(ISimulatorSystem system)
        {
            _shiftSetId = system.ShiftSet.Id;
            _dateCreated = system.ShiftSet.DateCreated;
        }
    }
}
