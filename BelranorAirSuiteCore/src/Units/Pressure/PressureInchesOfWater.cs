namespace Belranor.AirSuite.Core.Units.Pressure
{
    /// <summary>
    /// Inches of water, the standard unit of the water-column pressures (inlet filter drop). The id
    /// is the seeded unit "Inches H₂O"; the Units enum lists no water units.
    /// </summary>
    public class PressureInchesOfWater : PressureBase
    {
        public PressureInchesOfWater() : this(DefaultDecimal.UnsetValue)
        {
        }

        public PressureInchesOfWater(decimal value) : base(28, "Inches H₂O", 1m, 1m, value)
        {
        }
    }
}
