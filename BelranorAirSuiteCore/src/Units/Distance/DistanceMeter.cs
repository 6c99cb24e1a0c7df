/*
 * Metre unit: its scale is 0.3048 metres per foot, and the parameterless form starts at
 * DefaultDecimal.UnsetValue.
 */
namespace Belranor.AirSuite.Core.Units.Distance
{
    /// <summary>
    /// Metres.
    /// </summary>
    public class DistanceMeter : DistanceBase
    {
        public DistanceMeter() : this(DefaultDecimal.UnsetValue)
        {
        }

        public DistanceMeter(decimal value) : base((int)Enums.Units.Meters, "Meters", MetersPerFoot, value)
        {
        }
    }
}
