namespace Belranor.AirSuite.Core.Units.Pressure
{
    /// <summary>
    /// Kilograms-force per square metre; 1 psi is 6894.757293168 Pa / 9.80665 = 703.06957963916 kg/m².
    /// </summary>
    public class PressureKilogramPerSquareMeter : PressureBase
    {
        public PressureKilogramPerSquareMeter() : this(DefaultDecimal.UnsetValue)
        {
        }

        public PressureKilogramPerSquareMeter(decimal value) : base((int)Enums.Units.KilogramPerSquareMeter, "kg/m²", 703.06957963916m, InchesOfWaterPerPsi, value)
        {
        }
    }
}
