namespace Belranor.AirSuite.Core.Units.Temperature
{
    /// <summary>
    /// Degrees Fahrenheit, the standard temperature unit.
    /// </summary>
    public class TemperatureFahrenheit : TemperatureBase
    {
        public TemperatureFahrenheit() : this(DefaultDecimal.UnsetValue)
        {
        }

        public TemperatureFahrenheit(decimal value) : base((int)Enums.Units.Fahrenheit, "°F", value)
        {
        }
    }
}
