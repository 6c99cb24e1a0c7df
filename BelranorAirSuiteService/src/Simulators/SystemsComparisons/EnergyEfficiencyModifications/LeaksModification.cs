/*
 * Marker implementing IEndUseModification; it has no state and no behavior.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.EnergyEfficiencyModifications
{
    public class LeaksModification : IEndUseModification
    {
        public LeaksModification()
        {
        }
    }
}
