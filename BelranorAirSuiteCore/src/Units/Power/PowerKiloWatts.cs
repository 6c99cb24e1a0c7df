/*
 * Holds a power in kilowatts at 0.746 kW per hp, so GetValueAsKiloWatts returns Value unchanged.
 */
namespace Belranor.AirSuite.Core.Units.Power
{
    /// <summary>
    /// Kilowatts, at 0.746 kW per hp.
    /// </summary>
    public class PowerKiloWatts : PowerBase
    {
        public PowerKiloWatts() : this(DefaultDecimal.UnsetValue)
        {
        }

        /// <summary>
        /// Example: SetValueFromStandard(10) stores 7.46; GetValueAsHorsePower turns that back into
        /// 10.
        /// </summary>
        public PowerKiloWatts(decimal value) : base((int)Enums.Units.Kw, "kW", KiloWattsPerHorsePower, value)
        {
        }
    }
}
