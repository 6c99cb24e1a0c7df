/*
 * A flow unit that copies itself and gives its value as both Scfm and Acfm.
 */
namespace Belranor.AirSuite.Core.Units.Flow
{
    public interface IFlow : IUnit
    {
        IFlow Copy();
        decimal GetValueAsScfm();
        decimal GetValueAsAcfm();
    }
}
