/*
 * A temperature unit that copies itself and gives its value in Celsius.
 */
namespace Belranor.AirSuite.Core.Units.Temperature
{
    public interface ITemperature : IUnit
    {
        ITemperature Copy();
        decimal GetValueAsCelsius();
    }
}
