/*
 * Destinations selectable from the top navigation bar.
 */
namespace Belranor.AirSuite.App.Navigation
{
    public enum TopNavDestination
    {
        Drafting,
        Library,
        AirAudit,
        Calculators,
        Simulators,
        Home,
        LogAir,
        ViewAir,
        Reports
    }
}
