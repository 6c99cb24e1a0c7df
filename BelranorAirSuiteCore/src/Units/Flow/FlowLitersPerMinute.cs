namespace Belranor.AirSuite.Core.Units.Flow
{
    /// <summary>
    /// Litres per minute; 1 cfm is 28.316846592 L/min.
    /// </summary>
    public class FlowLitersPerMinute : FlowBase
    {
        public FlowLitersPerMinute() : this(DefaultDecimal.UnsetValue)
        {
        }

        public FlowLitersPerMinute(decimal value) : base((int)Enums.Units.Lpm, "LPM", 28.316846592m, value)
        {
        }
    }
}
