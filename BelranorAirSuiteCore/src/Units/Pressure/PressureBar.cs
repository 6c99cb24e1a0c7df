/*
 * Bar unit with a scale of 0.06894757293168 bar per psi; the parameterless form starts unset.
 */
namespace Belranor.AirSuite.Core.Units.Pressure
{
    /// <summary>
    /// Bar; 1 psi is 6894.757293168 Pa.
    /// </summary>
    public class PressureBar : PressureBase
    {
        public PressureBar() : this(DefaultDecimal.UnsetValue)
        {
        }

        public PressureBar(decimal value) : base((int)Enums.Units.Bar, "Bar", 0.06894757293168m, InchesOfWaterPerPsi, value)
        {
        }
    }
}
