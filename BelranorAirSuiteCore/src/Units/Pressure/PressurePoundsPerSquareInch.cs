namespace Belranor.AirSuite.Core.Units.Pressure
{
    /// <summary>
    /// Pounds per square inch, the standard gauge pressure unit.
    /// </summary>
    public class PressurePoundsPerSquareInch : PressureBase
    {
        public PressurePoundsPerSquareInch() : this(DefaultDecimal.UnsetValue)
        {
        }

        public PressurePoundsPerSquareInch(decimal value) : base((int)Enums.Units.PoundsPerSquareInch, "PSI", 1m, InchesOfWaterPerPsi, value)
        {
        }
    }
}
