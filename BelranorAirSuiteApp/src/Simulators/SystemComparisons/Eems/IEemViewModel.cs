/*
 * Contract for an EEM entry with a display name, an on/off toggle and copy support.
 */
namespace Belranor.AirSuite.App.Simulators.SystemComparisons.Eems
{
    public interface IEemViewModel
    {
        EemOnOffToggleViewModel EemOnOffToggleViewModel { get; }
        string DisplayName { get; }
        IEemViewModel Copy();
    }
}
