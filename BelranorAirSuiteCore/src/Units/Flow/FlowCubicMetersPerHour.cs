namespace Belranor.AirSuite.Core.Units.Flow
{
    /// <summary>
    /// Cubic metres per hour; 1 cfm is 0.028316846592 m³/min, so 1.69901079552 m³/h.
    /// </summary>
    public class FlowCubicMetersPerHour : FlowBase
    {
        public FlowCubicMetersPerHour() : this(DefaultDecimal.UnsetValue)
        {
        }

        public FlowCubicMetersPerHour(decimal value) : base((int)Enums.Units.CubicMetersPerHour, "M³/Hr", 1.69901079552m, value)
        {
        }
    }
}
