/*
 * Holds the ordered shifts of a simulator system, with placeholder shifts added up to a limit of
 * ten. The counted constructor builds placeholders and then turns the first one into a full-time
 * shift. Both constructors set FlowUnitTypeId to 4. Copy() duplicates the shifts without ids,
 * while Copy(Guid) gives the set the system's id and gives each shift a new id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace Belranor.AirSuite.Core.SimulatorModels.SystemComparisons
{
    public class SystemShiftSet : ChildEntity, ISystemShiftSet
    {
        /// <summary>
        /// The count must be at least 1, because SetDefaultShift calls First(), which throws on an
        /// empty list.
        /// </summary>
        public SystemShiftSet(int placeholders)
        {
            Shifts = new List<SystemShift>();
            AddPlaceholders(placeholders);
            SetDefaultShift();

            FlowUnitTypeId = 4;
        }

        public SystemShiftSet()
        {
            Shifts = new List<SystemShift>();
            FlowUnitTypeId = 4;
        }

        [NotMapped]
        public bool IsShiftManualOverride { get; set; }

        public bool IsUsingAuditData { get; set; }

        public int FlowUnitTypeId { get; set; }
        [JsonProperty(Order = 1)]
        public virtual IList<SystemShift> Shifts { get; set; }

        public SystemShiftSet Copy()
        {
            var copy = new SystemShiftSet();
            foreach (var shift in Shifts)
            {
                var copiedShift = shift.Copy();
                copy.Shifts.Add(copiedShift);
            }
            copy.IsUsingAuditData = IsUsingAuditData;
            copy.FlowUnitTypeId = FlowUnitTypeId;
            return copy;
        }

        /// <summary>
        /// Used for CreateSimulator operations where we want to wait for the real shift create.
        /// </summary>
        public void AddPlaceholders(int count)
        {
            // Discards any existing shifts before adding the new placeholders.
            Shifts = new List<SystemShift>();
            for (var i = 0; i < count; i++)
            {
                AddPlaceholder();
            }
        }

        /// <summary>
        /// Used for updating the simulator with the shift before the user has responded to the dialog.
        /// </summary>
        public void AddPlaceholder()
        {
            // At most ten shifts are kept. Further calls silently add nothing.
            if (Shifts.Count >= 10)
            {
                // We are at the max for spots, no more shifts can be added.
                return;
            }
            // The new index is one past the highest existing index, so it does not reuse an index
            // after a removal. For example, with indices 0 and 2 the next index is 3. The name
            // uses Count + 1, so that same case produces the name "3".
            var index = Shifts.Any() ? Shifts.Max(x => x.Index) + 1 : 0;
            var placeholder = SystemShift.CreatePlaceholder(Shifts.Count + 1, index);
            Shifts.Add(placeholder);
        }

        public void RemoveShift(SystemShift removedShift)
        {
            Shifts.Remove(removedShift);
        }

        public void SetDefaultShift()
        {
            // Only the first shift's hours, days and weeks are changed. Its RequiredFlow stays at
            // the unset marker.
            var shift = Shifts.First();
            shift.HoursPerShift = 24;
            shift.DaysPerWeek = 7;
            shift.WeeksPerYear = 52;
        }

        /// <summary>
        /// The copied set takes the system's id as its own Id. Its shifts get new ids but keep
        /// their index and creation date.
        /// </summary>
        public SystemShiftSet Copy(Guid systemId)
        {
            var copy = new SystemShiftSet
            {
                Id = systemId,
                IsUsingAuditData = IsUsingAuditData,
                FlowUnitTypeId = FlowUnitTypeId,
                DateCreated = DateCreated,
                Shifts = Shifts.Select(x => x.CopyWithNewId()).ToList()
            };
            return copy;
        }
    }
}
