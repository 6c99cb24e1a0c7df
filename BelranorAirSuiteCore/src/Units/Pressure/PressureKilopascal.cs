/*
 * Kilopascal unit at 6.894757293168 kPa per psi, so 100 psi is 689.4757293168 kPa; the
 * parameterless form starts unset.
 */
namespace Belranor.AirSuite.Core.Units.Pressure
{
    /// <summary>
    /// Kilopascals; 1 psi is 6.894757293168 kPa.
    /// </summary>
    public class PressureKilopascal : PressureBase
    {
        public PressureKilopascal() : this(DefaultDecimal.UnsetValue)
        {
        }

        public PressureKilopascal(decimal value) : base((int)Enums.Units.PressureKilopascal, "kPa", 6.894757293168m, InchesOfWaterPerPsi, value)
        {
        }
    }
}
