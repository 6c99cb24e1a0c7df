namespace Belranor.AirSuite.Core.Units.Flow
{
    /// <summary>
    /// Actual cubic feet per minute; cubic feet per minute is the standard flow unit.
    /// </summary>
    public class FlowAcfm : FlowBase
    {
        public FlowAcfm() : this(DefaultDecimal.UnsetValue)
        {
        }

        public FlowAcfm(decimal value) : base((int)Enums.Units.Acfm, "ACFM", 1m, value)
        {
        }
    }
}
