using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// The shifts of an air audit, numbered from 1 without gaps, at most five.
    /// </summary>
    public class ShiftSet : BaseEntity
    {
        private const int MaximumShifts = 5;

        public ShiftSet()
        {
            Shifts = new List<Shift>();
        }

        /// <summary>
        /// True when the annual hours come from the shifts entered by hand rather than from the
        /// logged data.
        /// </summary>
        public bool IsShiftManualOverride { get; set; }

        public virtual ICollection<Shift> Shifts { get; set; }

        /// <summary>
        /// Replaces the shifts with count unset shifts numbered 1 to count.
        /// </summary>
        public void AddPlaceholders(int count)
        {
            Shifts = new List<Shift>();
            for (var i = 0; i < count; i++)
            {
                AddPlaceholder();
            }
        }

        /// <summary>
        /// Adds an unset shift numbered after the last one; ignored once the set holds five.
        /// </summary>
        public void AddPlaceholder()
        {
            if (Shifts.Count >= MaximumShifts)
            {
                return;
            }
            Shifts.Add(Shift.CreatePlaceholder(Shifts.Count + 1));
        }

        /// <summary>
        /// Removes the shift with this number and numbers the rest 1, 2, ... again in their order.
        /// </summary>
        public void RemoveShift(int shiftNumber)
        {
            var removed = Shifts.FirstOrDefault(x => x.ShiftNumber == shiftNumber);
            if (removed == null)
            {
                return;
            }
            Shifts.Remove(removed);
            var number = 1;
            foreach (var shift in Shifts.OrderBy(x => x.ShiftNumber).ToList())
            {
                shift.ShiftNumber = number++;
            }
        }

        /// <summary>
        /// Makes the first shift run all year: 24 hours, 7 days and 52 weeks, 8736 hours. Throws
        /// when the set is empty.
        /// </summary>
        public void SetDefaultShift()
        {
            var shift = Shifts.OrderBy(x => x.ShiftNumber).First();
            shift.HoursPerShift = 24;
            shift.DaysPerWeek = 7;
            shift.WeeksPerYear = 52;
        }
    }
}
