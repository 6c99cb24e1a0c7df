/*
 * A distance unit that can copy itself and give its value in meters.
 */
namespace Belranor.AirSuite.Core.Units.Distance
{
    public interface IDistance : IUnit
    {
        IDistance Copy();
        decimal GetValueAsMeters();
    }
}
