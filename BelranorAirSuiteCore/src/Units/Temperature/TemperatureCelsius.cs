/*
 * Celsius unit that overrides both standard conversions with the Fahrenheit offset formula.
 */
namespace Belranor.AirSuite.Core.Units.Temperature
{
    /// <summary>
    /// Degrees Celsius.
    /// </summary>
    public class TemperatureCelsius : TemperatureBase
    {
        public TemperatureCelsius() : this(DefaultDecimal.UnsetValue)
        {
        }

        public TemperatureCelsius(decimal value) : base((int)Enums.Units.Celsius, "°C", value)
        {
        }

        public override decimal GetValueAsStandard()
        {
            // The formula is F = C × 9/5 + 32. For example, 37 gives 98.6, and -40 gives -40.
            return Value * 9m / 5m + 32m;
        }

        public override void SetValueFromStandard(decimal standardValue)
        {
            // The inverse is C = (F − 32) × 5/9. For example, 98.6 gives 37.
            Value = (standardValue - 32m) * 5m / 9m;
        }
    }
}
