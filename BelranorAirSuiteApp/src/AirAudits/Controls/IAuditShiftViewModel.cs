/*
 * Contract for an audit shift editor. It holds a collection of shift items, annual hours and a
 * manual-override flag, and offers add and remove commands. It exchanges data with a shift set
 * through SetShifts and GetShiftSet.
 */
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using AuditShiftSet = Belranor.AirSuite.Core.AuditModels.ShiftSet;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    public interface IAuditShiftViewModel
    {
        decimal AnnualHours { get; set; }
        bool IsShiftManualOverride { get; set; }
        bool IsValidAnnualHours { get; set; }
        ObservableCollection<ShiftItemViewModel> Shifts { get; set; }
        AuditShiftSet ShiftSet { get; set; }
        RelayCommand AddShiftCommand { get; }
        RelayCommand<ShiftItemViewModel> RemoveShiftCommand { get; }
        AuditShiftSet GetShiftSet();
        void SetIsValidAnnualHours();
        /// <summary>
        /// The alias AuditShiftSet and Core.AuditModels.ShiftSet name the same type.
        /// </summary>
        void SetShifts(Core.AuditModels.ShiftSet existingAuditShiftSet, bool isSufficientAuditData);
        void SetShiftsByShiftSet();
        void UpdateAnnualHours();
    }
}
