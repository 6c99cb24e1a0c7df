using System;

namespace Belranor.AirSuite.Core.SimulatorModels.SystemComparisons
{
    /// <summary>
    /// This is a single shift within a SystemComparison. This model contains the data for a single
    /// shift.
    /// </summary>
    public class SystemShift : BaseEntity
    {
        /// <summary>
        /// Used only for sorting.
        /// </summary>
        public int Index { get; set; }

        public string ShiftName { get; set; }

        /// <summary>
        /// Required property
        /// </summary>
        public decimal HoursPerShift { get; set; }

        /// <summary>
        /// Required property
        /// </summary>
        public decimal DaysPerWeek { get; set; }

        /// <summary>
        /// Required property
        /// </summary>
        public decimal WeeksPerYear { get; set; }

        /// <summary>
        /// Required property
        /// </summary>
        public decimal RequiredFlow { get; set; }

        /// <summary>
        /// Creates a shift with values that dont impact the geerated graph.
        /// </summary>
        public static SystemShift CreatePlaceholder(int number, int index)
        {
            // Each value is set to the unset marker so the shift stays out of the graph until real
            // values arrive. The name is the 1-based position, while the index is given
            // separately.
            return new SystemShift
            {
                Index = index,
                ShiftName = number.ToString(),
                HoursPerShift = DefaultDecimal.UnsetValue,
                DaysPerWeek = DefaultDecimal.UnsetValue,
                WeeksPerYear = DefaultDecimal.UnsetValue,
                RequiredFlow = DefaultDecimal.UnsetValue
            };
        }

        /// <summary>
        /// Copy keeps the default Id and DateCreated, so the result is a new entity that has not
        /// been saved yet.
        /// </summary>
        public SystemShift Copy()
        {
            return new SystemShift
            {
                Index = Index,
                ShiftName = ShiftName,
                HoursPerShift = HoursPerShift,
                DaysPerWeek = DaysPerWeek,
                WeeksPerYear = WeeksPerYear,
                RequiredFlow = RequiredFlow
            };
        }

        /// <summary>
        /// Copies with a new Id but keeps DateCreated, so the copy keeps the original's creation
        /// time.
        /// </summary>
        public SystemShift CopyWithNewId()
        {
            return new SystemShift
            {
                ShiftName = ShiftName,
                Id = Guid.NewGuid(),
                Index = Index,
                HoursPerShift = HoursPerShift,
                DaysPerWeek = DaysPerWeek,
                WeeksPerYear = WeeksPerYear,
                RequiredFlow = RequiredFlow,
                DateCreated = DateCreated
            };
        }
    }
}
