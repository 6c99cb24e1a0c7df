/*
 * A pressure unit that copies itself and gives its value in inches of water.
 */
namespace Belranor.AirSuite.Core.Units.Pressure
{
    public interface IPressure : IUnit
    {
        IPressure Copy();
        decimal GetValueAsInchesOfWater();
    }
}
