namespace Belranor.AirSuite.Core.Units.Distance
{
    /// <summary>
    /// Feet, the standard distance unit.
    /// </summary>
    public class DistanceFeet : DistanceBase
    {
        public DistanceFeet() : this(DefaultDecimal.UnsetValue)
        {
        }

        public DistanceFeet(decimal value) : base((int)Enums.Units.Feet, "Feet", 1m, value)
        {
        }
    }
}
