namespace Belranor.AirSuite.Core.Units.Power
{
    /// <summary>
    /// Horsepower, the standard power unit.
    /// </summary>
    public class PowerHp : PowerBase
    {
        public PowerHp() : this(DefaultDecimal.UnsetValue)
        {
        }

        public PowerHp(decimal value) : base((int)Enums.Units.Hp, "HP", 1m, value)
        {
        }
    }
}
