namespace Belranor.AirSuite.Core.Units.Pressure
{
    /// <summary>
    /// Centimetres of water; its standard unit is inches of water, at 2.54 cm per inch. The id is
    /// the seeded unit "Cm H₂O"; the Units enum lists no water units.
    /// </summary>
    public class PressureCentimetersOfWater : PressureBase
    {
        public PressureCentimetersOfWater() : this(DefaultDecimal.UnsetValue)
        {
        }

        public PressureCentimetersOfWater(decimal value) : base(29, "Cm H₂O", 2.54m, 1m, value)
        {
        }
    }
}
