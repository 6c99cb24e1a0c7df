namespace Belranor.AirSuite.Core.Units.Flow
{
    /// <summary>
    /// Cubic metres per minute; 1 cfm is 0.028316846592 m³/min.
    /// </summary>
    public class FlowCubicMetersPerMinute : FlowBase
    {
        public FlowCubicMetersPerMinute() : this(DefaultDecimal.UnsetValue)
        {
        }

        public FlowCubicMetersPerMinute(decimal value) : base((int)Enums.Units.CubicMetersPerMinute, "M³/Min", 0.028316846592m, value)
        {
        }
    }
}
