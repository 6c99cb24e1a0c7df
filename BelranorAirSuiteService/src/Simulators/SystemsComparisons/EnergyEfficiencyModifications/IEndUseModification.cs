namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.EnergyEfficiencyModifications
{
    /// <summary>
    /// Marks an energy-efficiency modification of a system's end uses. No member is read through
    /// this interface yet.
    /// </summary>
    public interface IEndUseModification
    {
    }
}
