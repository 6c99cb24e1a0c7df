/*
 * Temperature base with Fahrenheit as the standard. Its scale is 1, so offset units override the
 * standard conversion. GetValueAsCelsius works through the standard value, so 212°F gives 100°C.
 */
namespace Belranor.AirSuite.Core.Units.Temperature
{
    /// <summary>
    /// The standard temperature unit is degrees Fahrenheit.
    /// </summary>
    public abstract class TemperatureBase : ScaledUnit, ITemperature
    {
        protected TemperatureBase(int unitId, string unitDisplayName, decimal value)
            : base(unitId, unitDisplayName, 1m, value)
        {
        }

        public ITemperature Copy()
        {
            return (ITemperature)MemberwiseClone();
        }

        public decimal GetValueAsCelsius()
        {
            return (GetValueAsStandard() - 32m) * 5m / 9m;
        }
    }
}
