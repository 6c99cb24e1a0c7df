/*
 * A power unit that copies itself and gives its value in horsepower and kilowatts.
 */
namespace Belranor.AirSuite.Core.Units.Power
{
    public interface IPower : IUnit
    {
        IPower Copy();
        decimal GetValueAsHorsePower();
        decimal GetValueAsKiloWatts();
    }
}
