/*
 * Marker implementing IEndUseModification, with no state or behavior.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.EnergyEfficiencyModifications
{
    public class AirFreeModification : IEndUseModification
    {
        public AirFreeModification()
        {
        }
    }
}
