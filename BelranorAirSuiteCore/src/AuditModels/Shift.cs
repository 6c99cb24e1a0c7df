namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// One shift of an audit's shift set. Its annual hours are HoursPerShift x DaysPerWeek x
    /// WeeksPerYear.
    /// </summary>
    public class Shift : BaseEntity
    {
        public int ShiftNumber { get; set; }
        public decimal HoursPerShift { get; set; }
        public decimal DaysPerWeek { get; set; }
        public decimal WeeksPerYear { get; set; }

        /// <summary>
        /// A shift whose values are all DefaultDecimal.UnsetValue, so it counts for nothing until
        /// the user fills it in.
        /// </summary>
        public static Shift CreatePlaceholder(int shiftNumber)
        {
            return new Shift
            {
                ShiftNumber = shiftNumber,
                HoursPerShift = DefaultDecimal.UnsetValue,
                DaysPerWeek = DefaultDecimal.UnsetValue,
                WeeksPerYear = DefaultDecimal.UnsetValue
            };
        }
    }
}
