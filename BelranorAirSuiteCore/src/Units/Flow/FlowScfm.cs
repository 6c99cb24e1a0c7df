namespace Belranor.AirSuite.Core.Units.Flow
{
    /// <summary>
    /// Standard cubic feet per minute.
    /// </summary>
    public class FlowScfm : FlowBase
    {
        public FlowScfm() : this(DefaultDecimal.UnsetValue)
        {
        }

        public FlowScfm(decimal value) : base((int)Enums.Units.Scfm, "SCFM", 1m, value)
        {
        }
    }
}
