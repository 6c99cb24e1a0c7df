/*
 * A volume unit that adds only a typed Copy to IUnit.
 */
namespace Belranor.AirSuite.Core.Units.Volume
{
    public interface IVolume : IUnit
    {
        IVolume Copy();
    }
}
