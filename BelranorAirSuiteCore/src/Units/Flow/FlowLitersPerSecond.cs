namespace Belranor.AirSuite.Core.Units.Flow
{
    /// <summary>
    /// Litres per second; 1 cfm is 0.4719474432 L/s.
    /// </summary>
    public class FlowLitersPerSecond : FlowBase
    {
        public FlowLitersPerSecond() : this(DefaultDecimal.UnsetValue)
        {
        }

        public FlowLitersPerSecond(decimal value) : base((int)Enums.Units.Lps, "LPS", 0.4719474432m, value)
        {
        }
    }
}
